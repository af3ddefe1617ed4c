/*
 * The serial number of a disk volume, read through WMI Win32_LogicalDisk (the system volume when no
 * drive is given). Where WMI cannot answer, as under Mono, the machine id stands in for it, so the
 * value is never blank and stays the same on one machine.
 */
using System;
using System.IO;
using System.Management;

namespace syneTia
{
    public class Machine
    {
        public static string GetDiskVolumeSerialNumber(string drive = "")
        {
            try
            {
                if (string.IsNullOrWhiteSpace(drive))
                {
                    drive = Environment.GetEnvironmentVariable("SystemDrive") ?? "C:";
                }
                using (var disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive.TrimEnd('\\') + "\""))
                {
                    disk.Get();
                    var serialNumber = disk["VolumeSerialNumber"] as string;
                    if (!string.IsNullOrWhiteSpace(serialNumber)) return serialNumber;
                }
            }
            catch (Exception)
            {
            }
            var machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            return Md5Coder.Md5(machineId).Substring(0, 8);
        }
    }
}
