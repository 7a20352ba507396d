using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexSpeedUp.Interfaces;
using ForexSpeedUp.Mt4Communication;

namespace Tests.Program
{
    /// <summary>
    /// Starts the program's parts the way Program.Main joins them: the hidden InvisibleForm as the
    /// managers' connection, then the main window.
    /// </summary>
    public static class ProgramStart
    {
        private static readonly Type ProgramType = typeof(Config).Assembly.GetType("ForexSpeedUp.Program");

        public static InvisibleForm Connect()
        {
            var existing = (InvisibleForm)Application.OpenForms["InvisibleForm"];
            if (existing != null)
                return existing;
            var mtConnect = new InvisibleForm();
            mtConnect.Show();
            mtConnect.Visible = false;
            ProgramType.GetMethod("InitManagers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { (IMtConnect)mtConnect });
            return mtConnect;
        }

        /// <summary>
        /// Runs the UI loop until the condition holds or the time is up.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(20);
            }
            return condition();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).FirstOrDefault();
        }
    }
}
