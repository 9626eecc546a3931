/*
 * Tests the driver scan page that Overview's btndiagonis shows. The tests cover which installed
 * drivers it lists against the catalogue table txndriverversion1, the count kept as the CLEAN row
 * of txnsystemmaster and shown on the home page, the up-to-date case, the details button,
 * rescanning, and saving the list at exit and loading it at the next start. They also cover
 * running per-driver installers and refusing Update all. Catalogue rows go in through Sql before
 * Scan opens the page, and results are read from the grid, labels, Messages and Scalar.
 */
using System.Data;

namespace DriverScanner.Tests
{
    public class DiagnosticsTests : AppTest
    {
        private readonly Overview overview = Open(new Overview());

        private DiagonisNew Scan()
        {
            Click(Get<Button>(overview, "btndiagonis"));
            return (DiagonisNew)Page(overview);
        }

        private static DataGridView Grid(DiagonisNew page) => Get<DataGridView>(page, "unmatchedDataGridView");

        /// <summary>
        /// Driver names in grid order, so IndexOf gives the row index used by the cell events and
        /// status checks.
        /// </summary>
        private static List<string> Listed(DiagonisNew page) =>
            Grid(page).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DriverName"].Value).ToList();

        /// <summary>
        /// Catalogues a driver at the given old version. The first test shows that a driver leaves
        /// the list only when this matches its installed version, as HID Keyboard Device at 1.0
        /// stays listed.
        /// </summary>
        private static void Catalogue(string driver, string oldVersion) =>
            Sql("INSERT INTO txndriverversion1(drivername,oldversion,newversion) VALUES (@p0,@p1,'99.0')", driver, oldVersion);

        [Fact]
        public void Scan_ListsTheDriversNotInTheCatalogue_StoresTheCount_AndTheOverviewPageShowsIt()
        {
            Catalogue("USB Root Hub (USB 3.0)", "10.0.19041.1");
            Catalogue("Generic volume", "10.0.19041.1");
            Catalogue("HID Keyboard Device", "1.0");

            var page = Scan();

            // 14 installed drivers less the two catalogued at their installed version give 12.
            Assert.Equal(12, Listed(page).Count);
            Assert.DoesNotContain("USB Root Hub (USB 3.0)", Listed(page));
            Assert.Contains("HID Keyboard Device", Listed(page));
            Assert.All(Grid(page).Rows.Cast<DataGridViewRow>(), r => Assert.IsAssignableFrom<Image>(r.Cells["Icon"].Value));
            Assert.Equal("12 Out-of-date drivers found ", Get<Label>(page, "lblstatus").Text);
            Assert.Equal("Scanning....100%   Completed", Get<Label>(page, "lblcount").Text);
            // Scalar takes the first row, which here is the CLEAN row holding the count as text.
            Assert.Equal("CLEAN", Scalar("SELECT paraname FROM txnsystemmaster"));
            Assert.Equal("12", Scalar("SELECT Value FROM txnsystemmaster"));

            Click(Get<Button>(overview, "btnoverview"));
            var home = (Newhome)Page(overview);
            // The home page's own wording, with two spaces, and its up-to-date count 14 - 12 = 2.
            Assert.Equal("12  Out-of-date drivers found ", Get<Label>(home, "lblstatus").Text);
            Assert.Equal("2", Get<Label>(home, "lbluptodate").Text);
            Assert.Equal("Intel(R) Core(TM) i5-10400 CPU @ 2.90GHz", Get<Label>(home, "label8").Text);
            Assert.Equal("System Product Name", Get<Label>(home, "label2").Text);
            Assert.Equal(Environment.MachineName, Get<Label>(home, "label1").Text);
        }

        [Fact]
        public void Scan_AfterDriversWereUpdated_SaysTheSystemIsUpToDate()
        {
            // A 'True' row in updatedriver makes the scan report up to date with one message and a
            // hidden grid instead of a list.
            Sql("INSERT INTO updatedriver(updatevalue,date) VALUES ('True','01/01/2026 10:00:00')");

            var page = Scan();

            Assert.Equal("Your system is up to date.", Messages.Single().Text);
            Assert.False(Grid(page).Visible);
        }

        [Fact]
        public void DetailsButton_ShowsTheRowsDriver()
        {
            var page = Scan();
            var grid = Grid(page);
            int row = Listed(page).IndexOf("Realtek High Definition Audio");

            // Raises the grid's cell click on the Details column of that driver's row; IndexOf
            // would give -1 if it were not listed.
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(grid.Columns["Details"].Index, row));

            var (text, caption) = Messages.Single();
            Assert.Equal("Driver Details", caption);
            Assert.Contains("Driver Name: Realtek High Definition Audio\nVersion: 6.0.9088.1\nDate: 12-06-2023\nStatus: Update available", text);
        }

        [Fact]
        public void Rescan_ComparesWithTheCatalogueAgain_AndUpdatesTheStoredCount()
        {
            var page = Scan();
            Assert.Equal(14, Listed(page).Count);
            Catalogue("Generic volume", "10.0.19041.1");
            // An unrelated LANGUAGE row lets the asserts check that rescanning rewrites only the
            // single CLEAN row and keeps others.
            Sql("INSERT INTO txnsystemmaster(paraname,Value) VALUES ('LANGUAGE','en')");

            Click(Get<Button>(page, "btnrescan"));

            Assert.Equal(13, Listed(page).Count);
            Assert.Equal("13 Out-of-date drivers found ", Get<Label>(page, "lblstatus").Text);
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM txnsystemmaster WHERE paraname = 'CLEAN'"));
            Assert.Equal("13", Scalar("SELECT Value FROM txnsystemmaster WHERE paraname = 'CLEAN'"));
            Assert.Equal("en", Scalar("SELECT Value FROM txnsystemmaster WHERE paraname = 'LANGUAGE'"));
        }

        [Fact]
        public void ScanList_IsSavedAtExit_LoadedAtTheNextStartWithItsCount_AndRescanScansAfresh()
        {
            Catalogue("Generic volume", "10.0.19041.1");
            var scanned = Listed(Scan());

            // Item 1 of Overview's context menu is the exit path that saves the scan list; nulling
            // the two static caches then makes the next Overview start as a new process would.
            Get<ContextMenuStrip>(overview, "contextMenuStrip").Items[1].PerformClick();
            DiagonisNew.DataStorage.UnmatchedDataTable = null;
            Util.systemdriverscan = null;
            // Catalogued after saving: the loaded list keeps 13 drivers, while the rescan below
            // drops this one to 12, showing the list was loaded and not scanned.
            Catalogue("USB Root Hub (USB 3.0)", "10.0.19041.1");
            var restarted = Open(new Overview());
            Click(Get<Button>(restarted, "btndiagonis"));
            var page = (DiagonisNew)Page(restarted);

            Assert.Equal(scanned, Listed(page));
            Assert.All(Grid(page).Rows.Cast<DataGridViewRow>(), r =>
            {
                Assert.IsAssignableFrom<Image>(r.Cells["Icon"].Value);
                Assert.Equal(true, r.Cells["Select"].Value);
                Assert.Equal("View", r.Cells["Details"].FormattedValue);
            });
            Assert.Equal("13 Out-of-date drivers found ", Get<Label>(page, "lblstatus").Text);
            Assert.Equal("13", Scalar("SELECT Value FROM txnsystemmaster"));
            Click(Get<Button>(restarted, "btnoverview"));
            Assert.Equal("13  Out-of-date drivers found ", Get<Label>(Page(restarted), "lblstatus").Text);

            Click(Get<Button>(restarted, "btndiagonis"));
            Click(Get<Button>(Page(restarted), "btnrescan"));

            Assert.Equal(12, Listed((DiagonisNew)Page(restarted)).Count);
        }

        [Fact]
        public void UpdateSelected_RunsEachSelectedDriversOwnInstaller()
        {
            // Installers are looked up as the driver name plus .exe in DownloadedDrivers under My
            // Documents. Each installer here is a shell script that appends its own file name to
            // ran.txt, made executable with chmod.
            string installers = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DownloadedDrivers");
            string ran = Path.Combine(installers, "ran.txt");
            Directory.CreateDirectory(installers);
            foreach (string driver in new[] { "Generic volume", "HID Keyboard Device" })
            {
                string exe = Path.Combine(installers, driver + ".exe");
                File.WriteAllText(exe, "#!/bin/sh\necho \"$(basename \"$0\")\" >> \"" + ran + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            }
            try
            {
                var page = Scan();

                Click(Get<Button>(page, "btnupdateselected"));

                // The run ends with a message; ran.txt then shows exactly the two installers ran,
                // while a listed driver with no installer is marked Installer not found.
                Assert.True(Pump(() => Messages.Any()));
                Assert.Equal(new[] { "Generic volume.exe", "HID Keyboard Device.exe" }, File.ReadAllLines(ran).OrderBy(n => n));
                var rows = Grid(page).Rows.Cast<DataGridViewRow>().ToList();
                Assert.Equal("Updated", rows[Listed(page).IndexOf("Generic volume")].Cells["Status"].Value);
                Assert.Equal("Installer not found", rows[Listed(page).IndexOf("Realtek High Definition Audio")].Cells["Status"].Value);
            }
            finally
            {
                Directory.Delete(installers, true);
            }
        }

        [Fact]
        public void UpdateAllDrivers_IsRefusedByTheLicenceCheck()
        {
            // Read before the click, so the asserts can show that the refusal leaves the update
            // catalogue file unchanged and adds no updatedriver row.
            string catalogue = File.ReadAllText(Environment.GetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE"));
            var page = Scan();

            Click(Get<Button>(page, "btnupdateall"));

            Assert.Equal("Your trial version has expired. Please activate the full version to access all features of the software.", Messages.Single().Text);
            Assert.Equal(catalogue, File.ReadAllText(Environment.GetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE")));
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM updatedriver"));
        }
    }
}
