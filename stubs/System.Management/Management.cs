// Stand-in for WMI (System.Management), the Windows host's management service, which Mono does
// not implement. It answers the WQL queries the program sends from an inventory of the machine in
// a JSON file: { "Class": [ { "Property": value, ... }, ... ], ... }. The file is named by the
// environment variable DRIVERSCANNER_WMI_INVENTORY, else wmi-inventory.json beside the program
// (a copy of stubs/System.Management/wmi-inventory.json).
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        /// <summary>
        /// Accepts only select, a column list, from, a class and an optional single where-like
        /// clause, throwing ArgumentException otherwise; real WQL also takes =, AND, OR and more.
        /// </summary>
        private static readonly Regex Wql = new Regex(
            @"^\s*select\s+(?<columns>.+?)\s+from\s+(?<class>\w+)(\s+where\s+(?<property>\w+)\s+like\s+'(?<pattern>[^']*)')?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public void Dispose()
        {
        }

        public ManagementObjectCollection Get()
        {
            Match match = Wql.Match(query);
            if (!match.Success)
            {
                throw new ArgumentException("Invalid query: " + query);
            }

            string[] columns = match.Groups["columns"].Value.Split(',').Select(c => c.Trim()).ToArray();
            bool all = columns.Length == 1 && columns[0] == "*";
            Regex like = match.Groups["property"].Success ? LikePattern(match.Groups["pattern"].Value) : null;

            var inventory = JObject.Parse(File.ReadAllText(InventoryPath()));
            // A class absent from the inventory yields an empty collection, where WMI reports an
            // invalid class with a ManagementException.
            var instances = (inventory.Properties()
                .FirstOrDefault(p => string.Equals(p.Name, match.Groups["class"].Value, StringComparison.OrdinalIgnoreCase))
                ?.Value as JArray) ?? new JArray();

            var objects = new List<ManagementObject>();
            foreach (JObject instance in instances.OfType<JObject>())
            {
                var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (JProperty property in instance.Properties())
                {
                    properties[property.Name] = ToValue(property.Value);
                }
                if (like != null)
                {
                    properties.TryGetValue(match.Groups["property"].Value, out object value);
                    if (value == null || !like.IsMatch(value.ToString()))
                    {
                        continue;
                    }
                }
                objects.Add(new ManagementObject(all
                    ? properties
                    : columns.ToDictionary(c => c, c => properties.TryGetValue(c, out object v) ? v : null, StringComparer.OrdinalIgnoreCase)));
            }
            return new ManagementObjectCollection(objects);
        }

        private static string InventoryPath()
        {
            string path = Environment.GetEnvironmentVariable("DRIVERSCANNER_WMI_INVENTORY");
            return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi-inventory.json") : path;
        }

        // WQL LIKE: % is any run of characters, _ one character, [...] a set; case-insensitive.
        private static Regex LikePattern(string pattern)
        {
            var regex = new Text.StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                int close = c == '[' ? pattern.IndexOf(']', i + 1) : -1;
                if (c == '%') regex.Append(".*");
                else if (c == '_') regex.Append('.');
                else if (close > i)
                {
                    // A ^ inside brackets is matched literally here, while WQL LIKE reads [^...]
                    // as any character not in the set.
                    regex.Append('[').Append(pattern.Substring(i + 1, close - i - 1).Replace("^", "\\^")).Append(']');
                    i = close;
                }
                else regex.Append(Regex.Escape(c.ToString()));
            }
            return new Regex(regex.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        private static object ToValue(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Array: return token.Select(t => t.ToString()).ToArray();
                // JSON integers come back as long, arrays as string[] and floats as strings, where
                // WMI boxes each property in its CIM type, such as UInt32 or Double.
                case JTokenType.Integer: return token.Value<long>();
                case JTokenType.Boolean: return token.Value<bool>();
                case JTokenType.Null: return null;
                default: return token.ToString();
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        // The inventory holds no handle: searchers and collections have nothing to release.
        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            // An unknown property name gives null here; System.Management throws a
            // ManagementException.
            get { return properties.TryGetValue(propertyName, out object value) ? value : null; }
        }
    }

    public static class ManagementDateTimeConverter
    {
        // CIM datetime: yyyymmddHHMMSS.mmmmmm followed by a sign and the offset from UTC in minutes.
        public static DateTime ToDateTime(string dmtfDate)
        {
            if (dmtfDate == null || dmtfDate.Length != 25 || dmtfDate[14] != '.' || (dmtfDate[21] != '+' && dmtfDate[21] != '-'))
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            }
            DateTime local = DateTime.ParseExact(dmtfDate.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            string micro = dmtfDate.Substring(15, 6);
            if (micro != "******")
            {
                local = local.AddTicks(long.Parse(micro, CultureInfo.InvariantCulture) * 10);
            }
            int offset = int.Parse(dmtfDate.Substring(21), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            return new DateTimeOffset(local, TimeSpan.FromMinutes(offset)).LocalDateTime;
        }
    }
}
