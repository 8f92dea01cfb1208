// Stand-in for DeviceId's system-drive serial component, which the served DeviceId 6.11.0 lacks:
// the serial of the drive that holds the system root, read from the machine (Linux sysfs);
// no value where the machine shows none.
using System.IO;
using System.Linq;
using DeviceId.Components;

namespace DeviceId
{
    public static class SystemDriveSerialNumberExtensions
    {
        public static DeviceIdBuilder AddSystemDriveSerialNumber(this DeviceIdBuilder builder) =>
            builder.AddComponent("SystemDriveSerialNumber", new DeviceIdComponent(ReadSerial));

        private static string ReadSerial()
        {
            const string mounts = "/proc/self/mounts";
            var device = File.Exists(mounts)
                ? File.ReadLines(mounts).Select(line => line.Split(' ')).FirstOrDefault(fields => fields[1] == "/")?[0]
                : null;
            var block = new DirectoryInfo(Path.Combine("/sys/class/block", Path.GetFileName(device ?? "")));
            if (device is null || !block.Exists)
                return null;

            // A partition's serial is its disk's, one folder up.
            var path = block.ResolveLinkTarget(true)?.FullName ?? block.FullName;
            return new[] { path, Path.Combine(path, ".."), Path.Combine(path, "device") }
                .Select(folder => Path.Combine(folder, "serial"))
                .Where(File.Exists)
                .Select(file => File.ReadAllText(file).Trim())
                .FirstOrDefault(serial => serial.Length > 0);
        }
    }
}
