/*
 * Adds and installs the driver described by an INF file by running pnputil without a window. It
 * returns true only when pnputil exits with code 0, and any exception, such as pnputil failing to
 * start, becomes false.
 */
using System.Diagnostics;
using DriverScanner;
namespace DriverScanner.UTIL
{
    public static class DriverInstaller
    {    
       
        public static bool InstallFromINF(string infPath)
        {
            try
            {
                using Process p = new Process();
                p.StartInfo.FileName = "pnputil.exe";
                p.StartInfo.Arguments = $"/add-driver \"{infPath}\" /install";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();

                // Both pipes are drained before the wait, so a full pipe cannot stall pnputil.
                Task<string> error = p.StandardError.ReadToEndAsync();
                // The output is read and discarded; only the exit code decides the result.
                p.StandardOutput.ReadToEnd();
                error.Wait();
                p.WaitForExit();

                return p.ExitCode == 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
