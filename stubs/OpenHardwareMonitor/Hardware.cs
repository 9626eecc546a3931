// Stand-in for the OpenHardwareMonitor library, which no package registry here serves. It reads
// this machine through Linux's /proc: the CPU's "CPU Total" load from /proc/stat between two
// Update() calls, and RAM's "Memory Used" and "Memory Available" in GB from /proc/meminfo.
namespace OpenHardwareMonitor.Hardware
{
    /// <summary>
    /// Only two members here, where OpenHardwareMonitor's enum also lists mainboard, GPU, storage
    /// and other hardware kinds.
    /// </summary>
    public enum HardwareType
    {
        CPU,
        RAM
    }

    /// <summary>
    /// Only Load and Data here, where the library also has Voltage, Clock, Temperature, Fan and
    /// more sensor types.
    /// </summary>
    public enum SensorType
    {
        Load,
        Data
    }

    public interface ISensor
    {
        SensorType SensorType { get; }
        string Name { get; }
        float? Value { get; }
    }

    public interface IHardware
    {
        HardwareType HardwareType { get; }
        ISensor[] Sensors { get; }
        void Update();
    }

    public class Computer
    {
        public bool CPUEnabled { get; set; }
        public bool RAMEnabled { get; set; }
        public IHardware[] Hardware { get; private set; } = new IHardware[0];

        public void Open()
        {
            var hardware = new List<IHardware>();
            if (CPUEnabled) hardware.Add(new Cpu());
            if (RAMEnabled) hardware.Add(new Ram());
            Hardware = hardware.ToArray();
        }

        public void Close()
        {
            Hardware = new IHardware[0];
        }
    }

    internal class Sensor : ISensor
    {
        public Sensor(SensorType type, string name)
        {
            SensorType = type;
            Name = name;
        }

        public SensorType SensorType { get; }
        public string Name { get; }
        public float? Value { get; set; }
    }

    internal class Cpu : IHardware
    {
        private readonly Sensor total = new Sensor(SensorType.Load, "CPU Total");
        private long[] last;

        public Cpu()
        {
            last = ReadTimes();
        }

        public HardwareType HardwareType => HardwareType.CPU;
        /// <summary>
        /// One load sensor only; the library's CPU also gives per-core loads, clocks and
        /// temperatures.
        /// </summary>
        public ISensor[] Sensors => new ISensor[] { total };

        public void Update()
        {
            long[] now = ReadTimes();
            long all = now.Sum() - last.Sum();
            // idle and iowait are the fourth and fifth fields of the "cpu" line
            long idle = now[3] + now[4] - last[3] - last[4];
            if (all > 0) total.Value = 100f * (all - idle) / all;
            last = now;
        }

        private static long[] ReadTimes()
        {
            string line = File.ReadLines("/proc/stat").First(l => l.StartsWith("cpu "));
            return line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Take(8).Select(long.Parse).ToArray();
        }
    }

    internal class Ram : IHardware
    {
        private readonly Sensor used = new Sensor(SensorType.Data, "Memory Used");
        private readonly Sensor available = new Sensor(SensorType.Data, "Memory Available");

        public HardwareType HardwareType => HardwareType.RAM;
        public ISensor[] Sensors => new ISensor[] { used, available };

        public void Update()
        {
            var kB = File.ReadLines("/proc/meminfo")
                .Select(l => l.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .ToDictionary(f => f[0], f => long.Parse(f[1]));
            const float KiBPerGB = 1024f * 1024f;
            available.Value = kB["MemAvailable"] / KiBPerGB;
            used.Value = (kB["MemTotal"] - kB["MemAvailable"]) / KiBPerGB;
        }
    }
}
