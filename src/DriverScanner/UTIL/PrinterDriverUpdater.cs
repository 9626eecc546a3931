/*
 * Downloads a driver CAB, expands it with expand.exe into a temporary folder, and installs the
 * first INF found there through pnputil. It returns true only when pnputil exits with code 0.
 * Every failure is written to the console and returns false, and the finally block removes the
 * folder on every path.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Diagnostics;
using System.Threading.Tasks;
namespace DriverScanner.UTIL
{
    public class PrinterDriverUpdater
    {
        /// <summary>
        /// One static client serves all instances and all calls.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();


        public async Task<bool> UpdatePrinterDriverAsync(string downloadUrl)
        {
            // A new GUID per call gives each run its own folder, so parallel updates never share
            // files.
            string tempFolder = Path.Combine(Path.GetTempPath(), "PrinterDriver_" + Guid.NewGuid().ToString());

            try
            {
                Directory.CreateDirectory(tempFolder);
                string cabPath = Path.Combine(tempFolder, "driver.cab");

                // Download CAB file
                using (var response = await httpClient.GetAsync(downloadUrl))
                {
                    // A non-success HTTP status throws here and ends in the catch, returning
                    // false.
                    response.EnsureSuccessStatusCode();
                    using (var fs = new FileStream(cabPath, FileMode.Create, FileAccess.Write))
                    {
                        await response.Content.CopyToAsync(fs);
                    }
                }

                // Extract CAB
                using Process extract = new Process();
                extract.StartInfo.FileName = "expand.exe";
                extract.StartInfo.Arguments = $"\"{cabPath}\" -F:* \"{tempFolder}\"";
                extract.StartInfo.CreateNoWindow = true;
                extract.StartInfo.UseShellExecute = false;
                extract.Start();
                // The extraction is judged only by whether an INF appears in the search below.
                extract.WaitForExit();

                // Find INF file
                string[] infFiles = Directory.GetFiles(tempFolder, "*.inf", SearchOption.AllDirectories);
                if (infFiles.Length == 0)
                {
                    Console.WriteLine("No INF file found in CAB.");
                    return false;
                }

                // When the CAB holds several INFs, including ones in subfolders, only the first
                // one returned is installed.
                string infPath = infFiles[0];
                Console.WriteLine("Installing driver from INF: " + infPath);

                // Install driver using pnputil
                using Process install = new Process();
                install.StartInfo.FileName = "pnputil.exe";
                install.StartInfo.Arguments = $"/add-driver \"{infPath}\" /install";
                install.StartInfo.CreateNoWindow = true;
                install.StartInfo.UseShellExecute = false;
                install.StartInfo.RedirectStandardOutput = true;
                install.StartInfo.RedirectStandardError = true;

                install.Start();

                Task<string> errorRead = install.StandardError.ReadToEndAsync();
                string output = install.StandardOutput.ReadToEnd();
                // Standard error is read concurrently while standard output is read to its end, so
                // neither pipe can fill and stall pnputil.
                string error = errorRead.Result;
                install.WaitForExit();

                Console.WriteLine("OUTPUT: " + output);
                Console.WriteLine("ERROR: " + error);

                return install.ExitCode == 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Driver update failed: " + ex.Message);
                return false;
            }
            finally
            {
                // Cleanup
                try
                {
                    // Deletion failures, such as a file still held open, are ignored so they
                    // cannot change the returned result.
                    Directory.Delete(tempFolder, true);
                }
                catch { }
            }
        }
    }
}
