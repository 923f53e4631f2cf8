// Stand-in for the DeviceId platform packages (Windows/Linux components) that no registry here
// serves: the builder methods IDUtils calls, handing on to the DeviceId package's own components
// and reading what a Linux machine has. A source the machine lacks gives an empty part.
using System.IO;
using System.Linq;
using DeviceId.Components;

namespace DeviceId
{
    public static class LinuxDeviceIdBuilderExtensions
    {
        private static readonly string[] processorKeys = { "vendor_id", "cpu family", "model", "model name", "stepping" };

        public static DeviceIdBuilder AddSystemUUID(this DeviceIdBuilder builder)
        {
            return builder.AddComponent("SystemUUID", new FileContentsDeviceIdComponent("/sys/class/dmi/id/product_uuid", false));
        }

        public static DeviceIdBuilder AddMotherboardSerialNumber(this DeviceIdBuilder builder)
        {
            return builder.AddComponent("MotherboardSerialNumber", new FileContentsDeviceIdComponent("/sys/class/dmi/id/board_serial", false));
        }

        public static DeviceIdBuilder AddProcessorId(this DeviceIdBuilder builder)
        {
            // The first processor's naming lines only; clock speed and such change between calls.
            return builder.AddComponent("ProcessorId", new DeviceIdComponent(() => !File.Exists("/proc/cpuinfo") ? "" :
                string.Join("\n", File.ReadLines("/proc/cpuinfo").TakeWhile(line => line.Trim() != "")
                    .Where(line => processorKeys.Contains(line.Split(':')[0].Trim())))));
        }
    }
}
