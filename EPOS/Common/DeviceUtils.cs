/*
 * Collects identifiers of the local machine on Linux for the shared DeviceUtils instance: the
 * machine name, the MAC of the first network interface, a disk serial and a processor id. Setup
 * must run before the properties are read; until then they are null. Each reader returns an empty
 * string when its source is absent. File read errors are not caught and surface from Setup.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace EPOS.Common
{
    /// <summary>
    /// 本机标识：计算机名、网卡地址、硬盘号、CPU号(Linux下从/proc、/sys、/etc读取)
    /// </summary>
    public class DeviceUtils
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private static readonly DeviceUtils _instance = new DeviceUtils();

        public static DeviceUtils Instance
        {
            get { return _instance; }
        }

        public string ComputerName { get; private set; }

        public string MacAddress { get; private set; }

        public string DiskID { get; private set; }

        public string CpuID { get; private set; }

        /// <summary>
        /// 读取本机标识
        /// </summary>
        public void Setup()
        {
            ComputerName = Environment.MachineName;
            MacAddress = ReadMacAddress();
            DiskID = ReadDiskId();
            CpuID = ReadCpuId();
            logger.Info("设备<{0}> MAC<{1}> 硬盘<{2}> CPU<{3}>", ComputerName, MacAddress, DiskID, CpuID);
        }

        private static string ReadMacAddress()
        {
            const string netDir = "/sys/class/net";
            if (!Directory.Exists(netDir)) return string.Empty;
            // Interfaces are scanned in ordinal name order, so eth0 is tried before wlan0 and the
            // choice is the same on every run.
            foreach (var dir in Directory.GetDirectories(netDir).OrderBy(x => x, StringComparer.Ordinal))
            {
                var file = Path.Combine(dir, "address");
                if (Path.GetFileName(dir) == "lo" || !File.Exists(file)) continue;
                var mac = File.ReadAllText(file).Trim();
                // An all-zero address is skipped, and the result is upper-cased.
                if (mac.Length > 0 && mac != "00:00:00:00:00:00") return mac.ToUpperInvariant();
            }
            return string.Empty;
        }

        private static string ReadDiskId()
        {
            const string blockDir = "/sys/block";
            if (Directory.Exists(blockDir))
            {
                // Ordinal order puts nvme0n1 before sda. The first non-empty serial found, in the
                // device folder or its device subfolder, wins.
                foreach (var dir in Directory.GetDirectories(blockDir).OrderBy(x => x, StringComparer.Ordinal))
                {
                    var name = Path.GetFileName(dir);
                    if (name.StartsWith("loop") || name.StartsWith("ram") || name.StartsWith("zram")) continue;
                    foreach (var file in new[] { Path.Combine(dir, "serial"), Path.Combine(dir, "device", "serial") })
                    {
                        if (!File.Exists(file)) continue;
                        var serial = File.ReadAllText(file).Trim();
                        if (serial.Length > 0) return serial;
                    }
                }
            }
            // With no disk serial, the machine id file is used, and an empty string is returned if
            // that file is missing too.
            return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : string.Empty;
        }

        private static string ReadCpuId()
        {
            const string cpuInfo = "/proc/cpuinfo";
            if (!File.Exists(cpuInfo)) return string.Empty;
            // The first processor's fixed facts (not its speed), hashed to a short id.
            var lines = File.ReadAllText(cpuInfo).Replace("\r", "").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)
                .FirstOrDefault()?.Split('\n')
                .Where(x => !x.StartsWith("processor") && !x.StartsWith("cpu MHz") && !x.StartsWith("BogoMIPS") && !x.StartsWith("bogomips"))
                .ToArray() ?? new string[0];
            var serial = lines.FirstOrDefault(x => x.StartsWith("Serial"));
            // A Serial line gives the text after its colon as the id.
            if (serial != null) return serial.Substring(serial.IndexOf(':') + 1).Trim();
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", lines)));
                // Only the first 8 bytes of the MD5 digest are kept, giving 16 upper-case hex
                // characters. An empty first block still hashes to a fixed id.
                return BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
        }
    }
}
