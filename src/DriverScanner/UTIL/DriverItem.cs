/*
 * Holds a driver's name, version and hardware IDs, which start as an empty array.
 */
using System;

namespace DriverScanner.UTIL
{
    public class DriverItem
    {
        public string Name { get; set; }
        public string CurrentVersion { get; set; }
        public string[] HardwareIds { get; set; } = Array.Empty<string>();
    }
}
