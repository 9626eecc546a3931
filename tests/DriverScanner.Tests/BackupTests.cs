/*
 * Drives the driver backup page of Overview through its controls. The tests cover the driver list
 * with the last backup's saved details, the select links, exporting chosen packages into a dated
 * folder, a package missing from the store, and opening, zipping and deleting the backups. Each
 * test gets a fresh instance, so the constructor removes earlier backups and a new Overview is
 * opened; message boxes are read from Messages, and the save path and confirmation answer are
 * preset through SaveAs and Answer.
 */
using DriverScanner.Properties;

namespace DriverScanner.Tests
{
    public class BackupTests : AppTest
    {
        /// <summary>
        /// The folder the page backs up into, as the asserts expect; it is deleted recursively
        /// before each test so Directory.GetDirectories finds only that test's backup.
        /// </summary>
        private static readonly string Backups = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DriverBackups");
        private readonly Overview overview = Open(new Overview());

        public BackupTests()
        {
            if (Directory.Exists(Backups))
            {
                Directory.Delete(Backups, true);
            }
        }

        /// <summary>
        /// Opens the page with btnbackup and casts the page Overview shows; the cast throws if
        /// another page is shown.
        /// </summary>
        private Backuprestore BackupPage()
        {
            Click(Get<Button>(overview, "btnbackup"));
            return (Backuprestore)Page(overview);
        }

        private static DataGridView Grid(Backuprestore page) => Get<DataGridView>(page, "grdbackup");

        /// <summary>
        /// Sets every row's Select box, true for the named drivers and false for the rest, so
        /// earlier ticks never carry over.
        /// </summary>
        private static void Select(Backuprestore page, params string[] drivers)
        {
            foreach (DataGridViewRow row in Grid(page).Rows)
            {
                row.Cells["Select"].Value = drivers.Contains((string)row.Cells["DriverName"].Value);
            }
        }

        /// <summary>
        /// Starts a backup and waits until the status says it finished; a failed wait reports the
        /// status text at that moment.
        /// </summary>
        private static void NewBackup(Backuprestore page)
        {
            Click(Get<Button>(page, "btnnewbackup"));
            Assert.True(Pump(() => Get<Label>(page, "lblStatus").Text.StartsWith("Backup finished")), Get<Label>(page, "lblStatus").Text);
        }

        [Fact]
        public void Page_ListsEveryDriverWithItsDate_AndTheLastBackupsDetails()
        {
            // Written before the page opens, since the asserts expect its date and count labels to
            // show these saved settings unchanged.
            Settings.Default.Backupdate = "01-02-2026";
            Settings.Default.drivercount = "3 driver(s)";

            var page = BackupPage();

            Assert.Equal(14, Grid(page).Rows.Count);
            var row = Grid(page).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["DriverName"].Value == "Intel(R) Management Engine Interface");
            // Cells in column order: the unticked Select box, name, version, date as dd-MM-yyyy,
            // provider and INF name.
            Assert.Equal(new object[] { false, "Intel(R) Management Engine Interface", "2040.100.0.1029", "13-06-2023", "Intel", "heci.inf" },
                row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            Assert.Equal("01-02-2026", Get<Label>(page, "lbldate").Text);
            Assert.Equal("3 driver(s)", Get<Label>(page, "lblDriverCount").Text);
        }

        [Fact]
        public void SelectAllNoneAndInvert_SetTheBoxesAndShowTheCount()
        {
            var page = BackupPage();
            var selected = Get<Label>(page, "lblSelected");
            LinkLabel Link(string name) => Get<LinkLabel>(page, name);

            // OnLinkClicked is raised directly: linkLabel1 ticks all 14 rows and linkLabel2 clears
            // them; with only Generic volume ticked, linkLabel3 inverts to 14 - 1 = 13 and leaves
            // that row unticked.
            Raise(Link("linkLabel1"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal("Selected: 14", selected.Text);

            Raise(Link("linkLabel2"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal("Selected: 0", selected.Text);

            Select(page, "Generic volume");
            Raise(Link("linkLabel3"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal("Selected: 13", selected.Text);
            Assert.Equal(false, Grid(page).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["DriverName"].Value == "Generic volume").Cells["Select"].Value);
        }

        [Fact]
        public void NewBackup_ExportsTheSelectedPackagesIntoOneDatedFolder_AndSavesItsDetails()
        {
            var page = BackupPage();
            Select(page, "Generic volume", "HID Keyboard Device");

            Click(Get<Button>(page, "btnnewbackup"));
            // The button is disabled while the backup runs and enabled again once the status
            // reports the end, so the export finishes after Click returns.
            Assert.False(Get<Button>(page, "btnnewbackup").Enabled);
            Assert.True(Pump(() => Get<Label>(page, "lblStatus").Text.StartsWith("Backup finished")));
            Assert.True(Get<Button>(page, "btnnewbackup").Enabled);

            string folder = Directory.GetDirectories(Backups).Single();
            Assert.Matches(@"DriverBackup_\d\d-\d\d-\d{4}_\d{6}$", folder);
            // One subfolder per selected driver, named after its INF file, with the package's
            // files inside.
            Assert.Equal(new[] { "keyboard.inf", "volume.inf" }, Directory.GetDirectories(folder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(File.Exists(Path.Combine(folder, "volume.inf", "volume.inf")));
            Assert.Equal("Backup finished. Success: 2, Failed: 0", Get<Label>(page, "lblStatus").Text);
            Assert.Equal("2 driver(s)", Get<Label>(page, "lblDriverCount").Text);
            Assert.Matches(@"^[\d.]+ KB$", Get<Label>(page, "lblSize").Text);
            Assert.Equal("2 driver(s)", Settings.Default.drivercount);
            Assert.Equal(Get<Label>(page, "lblSize").Text, Settings.Default.driversize);
            Assert.Equal(DateTime.Now.ToString("dd-MM-yyyy"), Settings.Default.Backupdate);
        }

        [Fact]
        public void NewBackup_OfADriverTheStoreLacks_CountsItAsFailed()
        {
            // The store folder named by DRIVERSCANNER_DRIVER_STORE loses machine.inf, the package
            // of Computer Device, for this test. The finally block moves it back even when an
            // assert fails, so later tests see the whole store.
            string store = Environment.GetEnvironmentVariable("DRIVERSCANNER_DRIVER_STORE");
            string missing = Path.Combine(store, "machine.inf");
            Directory.Move(missing, missing + ".away");
            try
            {
                var page = BackupPage();
                Select(page, "Computer Device", "Generic volume");

                NewBackup(page);

                Assert.Equal("Backup finished. Success: 1, Failed: 1", Get<Label>(page, "lblStatus").Text);
                // The saved count includes only the one export that succeeded.
                Assert.Equal("1 driver(s)", Get<Label>(page, "lblDriverCount").Text);
            }
            finally
            {
                Directory.Move(missing + ".away", missing);
            }
        }

        [Fact]
        public void NewBackup_WithNothingSelected_SaysSo()
        {
            var page = BackupPage();

            Click(Get<Button>(page, "btnnewbackup"));

            Assert.Equal("No drivers selected.", Messages.Single().Text);
        }

        [Fact]
        public void OpenExportAndDelete_ActOnTheBackupsFolder_AndSayWhenThereIsNone()
        {
            var page = BackupPage();
            Click(Get<Button>(page, "btnopen"));
            Assert.Equal("⚠️ Backup folder not found!", Messages.Single().Text);

            Select(page, "Generic volume");
            NewBackup(page);
            // Cleared so the empty check below sees only what opening an existing folder shows.
            Messages.Clear();
            Click(Get<Button>(page, "btnopen"));
            Assert.Empty(Messages);

            // A fresh temp path, set in SaveAs, for the zip the export writes.
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            SaveAs = zip;
            Click(Get<Button>(page, "btnexport"));
            Assert.Equal("✅ Backup exported successfully to:\n" + zip, Messages.Single().Text);
            using (var archive = System.IO.Compression.ZipFile.OpenRead(zip))
            {
                Assert.Contains(archive.Entries, e => e.FullName.EndsWith("volume.inf/volume.inf"));
            }
            File.Delete(zip);

            // Yes answers the delete confirmation; the success text is checked as the last message
            // recorded.
            Answer = DialogResult.Yes;
            Click(Get<Button>(page, "btndelete"));
            Assert.Equal("✅ All backup files deleted successfully!", Messages.Last().Text);
            Assert.False(Directory.Exists(Backups));
        }
    }
}
