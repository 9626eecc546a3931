/*
 * Reads hardware details through WMI queries and turns each one into a display string: board maker
 * and model, processor name with core count, total memory in whole gigabytes, and a disk health
 * summary. The methods are static and do not depend on each other. Each catches any exception and
 * returns it as text starting with "Error: ".
 */
using System;
using System.Management; // Add reference: System.Management
using System.Security.Cryptography;
public class HardwareInfo
{
    // Fetches motherboard information
    public static string GetMotherboard()
    {
        try
        {
            string motherboardInfo = "";
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            using ManagementObjectCollection boards = searcher.Get();
            foreach (ManagementObject board in boards)
            {
                // If there are several boards, the last one overwrites the others. A missing
                // property adds nothing, so the result can be just a space.
                motherboardInfo = board["Manufacturer"]?.ToString() + " " + board["Product"]?.ToString();
            }
            return motherboardInfo;
        }
        catch (Exception ex)
        {
            return "Error: " + ex.Message;
        }
    }

    // Fetches processor information
    public static string GetProcessor()
    {
        try
        {
            string processorInfo = "";
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            using ManagementObjectCollection processors = searcher.Get();
            foreach (ManagementObject processor in processors)
            {
                // The last processor found wins. A missing Name or NumberOfCores throws, and the
                // catch turns that into an "Error: " string.
                processorInfo = processor["Name"].ToString();
                processorInfo += " | Cores: " + processor["NumberOfCores"].ToString();
            }
            return processorInfo;
        }
        catch (Exception ex)
        {
            return "Error: " + ex.Message;
        }
    }

    // Fetches RAM information
    public static string GetTotalRAM()
    {
        try
        {
            ulong totalRAM = 0;
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");
            using ManagementObjectCollection memories = searcher.Get();
            foreach (ManagementObject memory in memories)
            {
                // Capacity is in bytes, summed over all memory modules.
                totalRAM += Convert.ToUInt64(memory["Capacity"]);
            }
            // Integer division cuts off the remainder: two 8 GiB modules give 17179869184 /
            // 1073741824 = 16 GB, and 12.5 GiB would show as 12 GB.
            return (totalRAM / (1024 * 1024 * 1024)) + " GB"; // Convert to GB
        }
        catch (Exception ex)
        {
            return "Error: " + ex.Message;
        }
    }

    // Fetches storage SMART status
    public static string GetSmartStatus()
    {
        try
        {
            string statusInfo = "";
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            using ManagementObjectCollection drives = searcher.Get();
            foreach (ManagementObject drive in drives)
            {
                // Each OK drive overwrites this text, so OK and OK give "All drives are OK", while
                // OK followed by "Pred Fail" returns "A drive is Pred Fail".
                statusInfo = $"All drives are {drive["Status"]}";
                // A drive that is not OK is the answer; no later drive's status may hide it.
                if (drive["Status"]?.ToString() != "OK")
                {
                    return $"A drive is {drive["Status"]}";
                }
            }
            // When no drives are found, this is still the empty string.
            return statusInfo;
        }
        catch (Exception ex)
        {
            return "Error: " + ex.Message;
        }
    }
}
