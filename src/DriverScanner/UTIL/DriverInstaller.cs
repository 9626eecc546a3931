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
                Process p = new Process();
                p.StartInfo.FileName = "pnputil.exe";
                p.StartInfo.Arguments = $"/add-driver \"{infPath}\" /install";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                p.WaitForExit();

                p.StandardOutput.ReadToEnd();
                p.StandardError.ReadToEnd();

                return p.ExitCode == 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
