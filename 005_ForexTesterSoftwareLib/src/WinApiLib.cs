using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Win32 window calls (user32), used by the Forex Tester edition on Windows. They are absent
    /// on Linux, where each call throws DllNotFoundException or EntryPointNotFoundException.
    /// </summary>
    public static class WinApiLib
    {
        private const int GWL_HWNDPARENT = -8;
        private const uint WM_MDIGETACTIVE = 0x0229;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        private delegate bool EnumWindowsProc(IntPtr window, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr window, uint message, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong32(IntPtr window, int index, int value);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        private static extern IntPtr SetWindowLongPtr64(IntPtr window, int index, IntPtr value);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr window, IntPtr insertAfter, int x, int y, int cx, int cy, uint flags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr window, StringBuilder text, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr window, StringBuilder className, int maxCount);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr window, out int processId);

        /// <summary>
        /// Makes <paramref name="parent"/> the owner of <paramref name="child"/>, so the child stays
        /// above it and is minimized with it.
        /// </summary>
        public static void SetWindowAsParent(IntPtr child, IntPtr parent)
        {
            if (IntPtr.Size == 8)
                SetWindowLongPtr64(child, GWL_HWNDPARENT, parent);
            else
                SetWindowLong32(child, GWL_HWNDPARENT, parent.ToInt32());
        }

        public static void SetWindowTopMost(IntPtr window)
        {
            SetWindowPos(window, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE);
        }

        /// <summary>
        /// Sends a message without parameters and waits until the window has handled it.
        /// </summary>
        public static void SendMessageToWindow(IntPtr window, uint message)
        {
            SendMessage(window, message, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// The caption of the active child window of the main window's MDI client, "" when there
        /// is none.
        /// </summary>
        public static string GetActiveMDISubWindow(IntPtr mainWindow)
        {
            IntPtr mdiClient = FindWindowEx(mainWindow, IntPtr.Zero, "MDIClient", null);
            if (mdiClient == IntPtr.Zero)
                return "";
            IntPtr active = SendMessage(mdiClient, WM_MDIGETACTIVE, IntPtr.Zero, IntPtr.Zero);
            if (active == IntPtr.Zero)
                return "";
            var text = new StringBuilder(512);
            GetWindowText(active, text, text.Capacity);
            return text.ToString();
        }

        public static string GetWindowClassName(IntPtr window)
        {
            var className = new StringBuilder(256);
            GetClassName(window, className, className.Capacity);
            return className.ToString();
        }

        /// <summary>
        /// The top-level windows of a process.
        /// </summary>
        public static IEnumerable<IntPtr> GetProcessWindows(int processId)
        {
            var windows = new List<IntPtr>();
            EnumWindows((window, lParam) =>
            {
                int windowProcessId;
                GetWindowThreadProcessId(window, out windowProcessId);
                if (windowProcessId == processId)
                    windows.Add(window);
                return true;
            }, IntPtr.Zero);
            return windows;
        }
    }
}
