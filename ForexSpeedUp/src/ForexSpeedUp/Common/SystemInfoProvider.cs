/*
 * Reads hardware identifiers through WMI: a logical drive's volume serial, the base board serial
 * and the first processor's id. Each method binds a ManagementObject to one instance path and
 * calls Get to load it. It then returns one property as a string.
 */
using System;
using System.Management;

namespace ForexSpeedUp.Common
{
    static class SystemInfoProvider
    {
        public static string GetVolumeSerialNumber(string drive)
        {
            // drive is a bare letter such as "C"; the path adds the colon itself, giving
            // deviceid="C:".
            if (string.IsNullOrEmpty(drive))
                throw new ArgumentException("Parameter \"drive\" can't be empty", "drive");

            //Declare an object for the logical drive.
            ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + drive + @":""");
            disk.Get();

            return disk["VolumeSerialNumber"].ToString();
        }

        public static string GetMatherBoardSerialNumber()
        {
            ManagementObject disk = new ManagementObject(@"Win32_BaseBoard.Tag=""Base Board""");
            disk.Get();

            return disk["SerialNumber"].ToString();
        }

        public static string GetProcessorId()
        {
            ManagementObject disk = new ManagementObject(@"Win32_Processor.DeviceID=""CPU0""");
            disk.Get();

            return disk["ProcessorId"].ToString();
        }
    }
}
