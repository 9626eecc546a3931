/*
 * Tests the update, installer, password and printer helpers and the matchdriver form. Each test
 * instance makes a temporary folder and points DRIVERSCANNER_UPDATE_CATALOGUE and
 * DRIVERSCANNER_DRIVER_STORE at a catalogue file and a store folder inside it. Dispose restores
 * the earlier values before deleting the folder. Tests write a catalogue, an .inf file or a served
 * .cab, and then check the store, a label or the harness's recorded messages.
 */
using System.Net;
using DriverScanner.UTIL;

namespace DriverScanner.Tests
{
    public class LibraryTests : AppTest
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets a folder of its own.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string catalogue;
        private readonly string store;

        public LibraryTests()
        {
            Directory.CreateDirectory(temp);
            // The outer values are kept so that Dispose can put them back, including null, which
            // removes the variable again.
            catalogue = Environment.GetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE");
            store = Environment.GetEnvironmentVariable("DRIVERSCANNER_DRIVER_STORE");
            Environment.SetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE", Path.Combine(temp, "catalogue.json"));
            Environment.SetEnvironmentVariable("DRIVERSCANNER_DRIVER_STORE", Path.Combine(temp, "store"));
            Directory.CreateDirectory(Path.Combine(temp, "store"));
        }

        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE", catalogue);
            Environment.SetEnvironmentVariable("DRIVERSCANNER_DRIVER_STORE", store);
            // The folder is deleted recursively before the base class closes the forms.
            Directory.Delete(temp, true);
            base.Dispose();
        }

        [Fact]
        public void WindowsUpdate_InstallsThePendingUpdates_AndTheNextCheckFindsNone()
        {
            // Two entries have IsInstalled false and one has it true, so the first check must
            // report exactly 2.
            File.WriteAllText(Path.Combine(temp, "catalogue.json"),
                "[{\"Title\": \"Intel - Bluetooth - 22.160\", \"IsInstalled\": false, \"EulaAccepted\": false}, {\"Title\": \"Realtek - Audio - 6.0\", \"IsInstalled\": false}, {\"Title\": \"Old\", \"IsInstalled\": true}]");
            var label = new Label();
            var helper = new WindowsUpdateHelper(label);

            helper.CheckForUpdates();
            Assert.Equal("Found 2 updates.", label.Text);
            helper.DownloadAndInstallUpdates();
            Assert.Equal("Installed | Result: orcSucceeded", label.Text);

            // The test expects the install to leave nothing pending, so this check finds 0 and the
            // next install reports that the system is up to date.
            helper.CheckForUpdates();
            Assert.Equal("Found 0 updates.", label.Text);
            helper.DownloadAndInstallUpdates();
            Assert.Equal("Your system is up to date!!!", label.Text);
        }

        [Fact]
        public void InstallFromINF_AddsThePackage_OrFailsForAMissingFile()
        {
            Directory.CreateDirectory(Path.Combine(temp, "pkg"));
            File.WriteAllText(Path.Combine(temp, "pkg", "sample.inf"), "[Version]\n");

            Assert.True(DriverInstaller.InstallFromINF(Path.Combine(temp, "pkg", "sample.inf")));
            // The package is expected in the store under a folder named after the .inf file:
            // store/sample.inf/sample.inf.
            Assert.True(File.Exists(Path.Combine(temp, "store", "sample.inf", "sample.inf")));
            // A path that does not exist must give false, not an exception.
            Assert.False(DriverInstaller.InstallFromINF(Path.Combine(temp, "pkg", "missing.inf")));
        }

        [Fact]
        public void Password_IsStoredSaltedAndHashed_AndALoginStartsTheFailureCountAgain()
        {
            // The base constructor leaves txnpassword alone, so it is emptied here before a single
            // password is inserted.
            Sql("DELETE FROM txnpassword");
            Util.insertpassword("s3cret");
            Assert.NotEqual("s3cret", Scalar("SELECT password FROM txnpassword"));

            // Two failures and then a success must show no message. The wrong attempt after the
            // success checks that counting started over, and selectedpassword must hold the stored
            // salted value.
            Util.selectpassword("wrong");
            Util.selectpassword("wrong");
            Util.selectpassword("s3cret");
            Assert.Equal(Scalar("SELECT password FROM txnpassword"), Util.selectedpassword);
            Util.selectpassword("wrong");

            Assert.Empty(Messages);
        }

        [Fact]
        public void InstallFromINF_ReadsAllOfAVerbosePnputil()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // The script named pnputil.exe writes 100000 lines to stdout and to stderr, which is
            // enough to fill a pipe if either stream goes unread.
            File.WriteAllText(Path.Combine(temp, "pnputil.exe"), "#!/bin/sh\nseq 1 100000\nseq 1 100000 >&2\n");
            // The shebang and chmod need a Unix-like host; the folder is then put first on PATH so
            // this script is found before any other.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(temp, "pnputil.exe")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", temp + ":" + path);
            try
            {
                // Running on the thread pool lets Wait end the test after 20 s instead of blocking
                // for good.
                var install = Task.Run(() => DriverInstaller.InstallFromINF("verbose.inf"));

                Assert.True(install.Wait(20000) && install.Result);
            }
            finally
            {
                // PATH is restored in finally even when the assert fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void PrinterDriver_IsDownloadedUnpackedAndInstalled()
        {
            var listener = new HttpListener();
            // Random.Next excludes its upper bound, so the port lies between 20000 and 59999.
            int port = new Random().Next(20000, 60000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var served = Task.Run(() =>
            {
                // GetContext blocks until one request arrives, so the listener serves exactly one
                // download of printer.cab.
                var context = listener.GetContext();
                byte[] cab = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer.cab"));
                context.Response.OutputStream.Write(cab, 0, cab.Length);
                context.Response.Close();
            });

            // Result blocks the test thread until the download, unpack and install have all
            // finished.
            bool installed = new PrinterDriverUpdater().UpdatePrinterDriverAsync("http://127.0.0.1:" + port + "/driver.cab").Result;

            // The served task is awaited before Stop so the response is not cut off.
            served.Wait();
            listener.Stop();
            Assert.True(installed);
            // Class=Printer must come from the .inf file inside the served cab and be copied into
            // the store.
            Assert.Contains("Class=Printer", File.ReadAllText(Path.Combine(temp, "store", "printer.inf", "printer.inf")));
        }

        [Fact]
        public void MatchDriver_ListsMicrosoftAndIntelDrivers_AndItsUpdateButtonTellsTheOutcome()
        {
            var form = Open(new matchdriver());
            var grid = Get<DataGridView>(form, "unmatchedDataGridView");
            var names = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DriverName"].Value).ToList();

            Assert.Contains("Intel(R) Management Engine Interface", names);
            Assert.Contains("Generic volume", names);
            Assert.DoesNotContain("Realtek High Definition Audio", names);
            // Exactly two grids and two labels, matched and unmatched, must be on the form.
            Assert.Equal(2, form.Controls.OfType<DataGridView>().Count());
            Assert.Equal(new[] { "Matched Drivers", "Unmatched Drivers" }, form.Controls.OfType<Label>().Select(l => l.Text).OrderBy(t => t));

            // A click on the button column is raised for the row that holds Generic volume; the
            // Contains check above ensures IndexOf is not -1.
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(grid.Columns["ButtonColumn"].Index, names.IndexOf("Generic volume")));
            // The outcome box can come from a continuation, so the loop is pumped until one is
            // recorded.
            Assert.True(Pump(() => Messages.Any()));
            Assert.Equal(("No update could be installed for Generic volume.", "Update Driver"), Messages.Single());
        }
    }
}
