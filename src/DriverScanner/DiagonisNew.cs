/*
 * Scans the machine's signed Plug and Play drivers through WMI, compares each name and version
 * pair with a SQLite table of known versions, and shows the pairs with no match in a grid with
 * icons, checkboxes and a Details button. The grid's table lives in the static DataStorage holder.
 * It is written to unmatchedData.xml when the form closes and read back by the next StartScan, so
 * a rescan only happens once Rescan clears both. A row in the updatedriver table makes StartScan
 * skip all of this and report the system as up to date. Update Selected runs local installers on a
 * worker thread. Update all posts the machine's MAC addresses to a licence endpoint and, for an
 * active trial or subscription, runs a Windows Update helper and records the update through Util.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using DriverScanner.Properties;
using DriverScanner.UTIL;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using WUApiLib;

namespace DriverScanner
{
    public class DiagonisNew : Form
    {
        /// <summary>
        /// Static, so the table outlives any one form instance and is shared by every DiagonisNew
        /// in the process; StartScan, CompareAndPopulateGrids, the load and save methods and Rescan
        /// all read or replace it.
        /// </summary>
        public static class DataStorage
        {
            // This will store the unmatchedDataTable separately
            public static DataTable UnmatchedDataTable { get; set; }
        }
        /// <summary>
        /// Set from the second column of the first updatedriver row when StartScan finds that table
        /// non-empty.
        /// </summary>
        private string updatedvalue = string.Empty;
        /// <summary>
        /// Second column of the first txnsystemmaster row. StartScan compares it with "CLEAN" to
        /// choose between Util.UpdateCleaner and Util.Cleaner; it stays null when that query fails
        /// or returns no rows.
        /// </summary>
        private string parname ;
        /// <summary>
        /// Concatenated into the SQL text by ExecuteSelectQuery, so it must stay a plain table
        /// name.
        /// </summary>
        private string tableName = "txnsystemmaster";
        /// <summary>
        /// InstallUpdateAsync returns false at once while this is false.
        /// </summary>
        private bool _available = true;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private DataGridView unmatchedDataGridView;
        private Label lblcount;
        private Label lblstatus;
        private Button btnrescan;
        private Button btnupdateselected;
        private Button btnupdateall;
        private ProgressBar progressBar1;
        private Label lblmsg;
        private Button button1;

        public DiagonisNew()
        {
            InitializeComponent();

            // The image path is built by swapping the executable's file name for
            // Image\DriverUpdater05.png. Both casings are replaced because string.Replace is
            // case-sensitive. Image.FromFile throws when the file is absent, so a missing image
            // stops the form from being constructed.
            Image myimage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\DriverUpdater05.png").Replace("DriverScanner.EXE", "Image\\DriverUpdater05.png"));
            // Resizes to the form's size as set by InitializeComponent. The using disposes the
            // file-backed image, which releases the lock Image.FromFile keeps on the file, and
            // leaves the new bitmap from ResizeImage as the panel background.
            using (Image original = myimage) myimage = ResizeImage(original, Width, Height);
            this.panel1.BackgroundImage = myimage;
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;


        }
        /// <summary>
        /// Stretches the whole source into a new bitmap of exactly width by height, so the aspect
        /// ratio is not kept. The caller owns the returned bitmap.
        /// </summary>
        private Image ResizeImage(Image image, int width, int height)
        {
            Bitmap resizedImage = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(resizedImage))
            {
                g.DrawImage(image, 0, 0, width, height);
            }
            return resizedImage;
        }
        /// <summary>
        /// Runs once when the form loads (wired in InitializeComponent). The Details click handler
        /// is attached only after StartScan returns. Any exception that StartScan lets through is
        /// shown in a message box.
        /// </summary>
        private void DiagonisNew_Load(object sender, EventArgs e)
        {
            try
            {
                btnupdateselected.Visible = false;
                StartScan();
                unmatchedDataGridView.CellContentClick += UnmatchedDataGridView_CellContentClick;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Row index -1 is the header row, which is ignored. The provider shown comes from
        /// Util.provider rather than from the row, so it is the same for every driver. Cell values
        /// are read null-safely, and an empty cell prints as blank.
        /// </summary>
        private void UnmatchedDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return; // Verify that a valid cell is clicked

            if (unmatchedDataGridView.Columns[e.ColumnIndex].Name == "Details") // Double-check column name
            {
                var row = unmatchedDataGridView.Rows[e.RowIndex];
                string driverName = row.Cells["DriverName"].Value?.ToString();
                string version = row.Cells["DriverVersion"].Value?.ToString();
                string date = row.Cells["Date"].Value?.ToString();
                string status = row.Cells["Status"].Value?.ToString();

                string providerName = Util.provider;


                MessageBox.Show($"Provider Name: {providerName}\n" +
                                 $"Driver Name: {driverName}\n" +
                                 $"Version: {version}\n" +
                                 $"Date: {date}\n" +
                                 $"Status: {status}", "Driver Details", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads the first txnsystemmaster row, then opens the database. If updatedriver has rows,
        /// it only reports the system as up to date. Otherwise it loads the saved list if one
        /// exists, or scans WMI and compares against txndriverversion1. It then fills the labels,
        /// the Util counters and the cleaner record, and ticks every row.
        /// </summary>
        public void StartScan()
        {
            try
            {
                // An empty result makes Rows[0] throw IndexOutOfRangeException. That is caught
                // here, so parname keeps its previous value, null on the first scan.
                DataTable dataTable = ExecuteSelectQuery(Util.connectionString, tableName);
                parname = dataTable.Rows[0][1].ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            
            // The connection is opened outside the inner try, so a failure to open propagates to
            // the caller: the Load handler or the Rescan handler shows it.
            using (SQLiteConnection connection = new SQLiteConnection(Util.connectionString))
            {
                connection.Open();

               
                    try
                    {
                        using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM updatedriver", connection))
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                        {
                            DataTable updatedDriverTable = new DataTable();
                            adapter.Fill(updatedDriverTable);

                            // Any row in updatedriver ends the scan here. The grid and status
                            // label are hidden, and no WMI query runs.
                            if (updatedDriverTable.Rows.Count > 0)
                            {
                                unmatchedDataGridView.Visible = false;
                                lblstatus.Visible = false;
                                updatedvalue = updatedDriverTable.Rows[0][1].ToString();
                                MessageBox.Show("Your system is up to date.", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                            }
                            else
                            {
                                // The relative path resolves against the process's current
                                // directory, the same one used by the save on close and the delete
                                // in Rescan.
                                LoadUnmatchedDataTableFromFile("unmatchedData.xml");
                            // A saved list is reused as it stands. Its row count becomes the
                            // outdated-driver count, and no WMI query or comparison runs.
                            if (DataStorage.UnmatchedDataTable != null)
                            {
                                unmatchedDataGridView.DataSource = DataStorage.UnmatchedDataTable;
                                Util.systemdriverscan = DataStorage.UnmatchedDataTable.Rows.Count.ToString();
                                CheckAllCheckboxes();
                                binddetail();
                            }
                            else
                            {
                                // Walks the WMI results only to drive the progress bar and to set
                                // Util.totaldrivers. GetSystemDriverData then queries WMI again
                                // for the actual rows.
                                ScanWithProgress();

                                DataTable systemDriverData = GetSystemDriverData();
                                DataTable databaseData = GetDatabaseData();
                                // The Select column is added before the comparison so that the
                                // Clone in CompareAndPopulateGrids carries it into the unmatched
                                // table.
                                systemDriverData.Columns.Add("Select", typeof(bool));
                                databaseData.Columns.Add("Select", typeof(bool));

                                CompareAndPopulateGrids(systemDriverData, databaseData);
                            }


                                lblstatus.Text = Util.systemdriverscan + " Out-of-date drivers found ";
                                lblcount.Text = Util.scanstatus;
                                // Convert.ToInt16 throws OverflowException above 32767. Example:
                                // Util.totaldrivers 120 and systemdriverscan "35" give 35 outdated
                                // and 85 up to date. When the list came from the file,
                                // Util.totaldrivers keeps whatever value it already held in this
                                // process.
                                Util.outdateddriver = Convert.ToInt16(Util.systemdriverscan);
                                Util.uptodatedriver = Util.totaldrivers - Util.outdateddriver;

                                // Both branches pass the outdated count as a string. Only the text
                                // "CLEAN" in parname selects UpdateCleaner.
                                if (parname == "CLEAN")
                                {
                                    Util.UpdateCleaner(Util.systemdriverscan);
                                }
                                else
                                {
                                    Util.Cleaner("CLEAN", Util.systemdriverscan);
                                }

                            // CheckAllCheckboxes indexes the Select cell without checking that the
                            // column exists. If it is missing, the lookup throws and the catch
                            // below shows the message.
                            CheckAllCheckboxes();
                                if (unmatchedDataGridView.Columns["Select"] != null)
                                {
                                    unmatchedDataGridView.Columns["Select"].Width = 67;
                                    foreach (DataGridViewRow row in unmatchedDataGridView.Rows)
                                    {
                                        row.Cells["Select"].Value = true; // Mark all checkboxes as checked
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                
            }
            

        }
        /// <summary>
        /// When the file is absent, DataStorage is left unchanged, so a table already in memory
        /// still stands; Rescan nulls it for that reason. ReadXml needs the schema that
        /// SaveUnmatchedDataTableToFile writes with WriteSchema, and WithIconsAs turns the stored
        /// icon bytes back into images.
        /// </summary>
        public void LoadUnmatchedDataTableFromFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                DataTable loadedDataTable = new DataTable();
                loadedDataTable.ReadXml(filePath);
                DataStorage.UnmatchedDataTable = WithIconsAs(loadedDataTable, typeof(Image));
            }
        }
        private void ScanWithProgress()
        {

            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            progressBar1.Step = 1;
            // CountDrivers and the loop below each call Get, which runs the query again. The two
            // passes can therefore see different counts if devices change in between.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select DeviceName,FriendlyName,DriverVersion,Description from Win32_PnPSignedDriver");
            int totalDrivers = CountDrivers(searcher);
            Util.totaldrivers = totalDrivers;
            int value = 1;
            try
            {
                foreach (var driver in searcher.Get())
                {
                    // Simulate driver scanning work
                    int percentage = (value * 100) / totalDrivers;
                    value++;
                    // Example with 200 drivers: the first driver gives 1*100/200 = 0%, the
                    // hundredth 50%, the last 100%. With zero drivers the loop body never runs, so
                    // there is no division by zero.
                    progressBar1.Value = percentage;
                    Util.scanstatus = "Scanning...." + $"{percentage}%" + "   Complete" ;
                    lblcount.Text = Util.scanstatus;
                    // Sleeps as many milliseconds as the current percentage; over 200 drivers that
                    // adds up to about 10,000 ms. The wait blocks the UI thread, and the
                    // Application.DoEvents call after it lets pending paint and input messages run
                    // so the bar and label redraw.
                    System.Threading.Thread.Sleep(percentage);
                    // Simulate some driver processing time
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Handle any exceptions that might occur during the scanning process
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                // The finally block runs even when enumeration throws, so the bar shows 100% and
                // LastScanDate is saved whether or not every driver was walked.
                Util.scanstatus = "Scanning....100%   Completed";
                progressBar1.Value = 100;
                lblcount.Text = Util.scanstatus;
                Settings.Default.LastScanDate = DateTime.Now;
                Settings.Default.Save();
            }
        }
        /// <summary>
        /// Counts by enumerating the full result set, which runs the WMI query once more.
        /// </summary>
        static int CountDrivers(ManagementObjectSearcher searcher)
        {
            int count = 0;
            foreach (var driver in searcher.Get())
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Builds one row per WMI driver that has a DeviceName. Each row holds an icon, the name,
        /// the version, a dd-MM-yyyy date and the status "Update available". Rows with the same
        /// name and version are then collapsed to the first one.
        /// </summary>
        private static DataTable GetSystemDriverData()
        {
            DataTable systemDriverData = new DataTable();
            Image defaultimg = Resources.default2;
            systemDriverData.Columns.Add("Icon", typeof(Image)); // Add a column for the icon
            systemDriverData.Columns.Add("DriverName");
            systemDriverData.Columns.Add("DriverVersion");
            systemDriverData.Columns.Add("Date", typeof(string));
            systemDriverData.Columns.Add("Status");

            try
            {
                string formattedDate = "";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                   "SELECT DeviceName, DriverVersion, DriverDate, HardwareID FROM Win32_PnPSignedDriver");
                foreach (ManagementObject driver in searcher.Get())
                {
                    // Reset for each driver, so a driver without a usable date gets an empty
                    // string instead of the previous driver's date.
                    formattedDate = "";
                    // Get formatted DriverDate
                    if (driver["DriverDate"]!=null)
                    {
                        var driverdt = ToDateTime(driver["DriverDate"].ToString());
                        if (driverdt.HasValue)
                        {
                            // ManagementDateTimeConverter returns a local DateTime, which is
                            // printed day first, then month, then the four-digit year.
                            formattedDate = driverdt.Value.ToString("dd-MM-yyyy");
                        }
                    }

                    // Devices without a DeviceName are skipped entirely, whatever their other
                    // fields hold.
                    if (driver["DeviceName"] != null)
                    {
                        string deviceName = driver["DeviceName"].ToString();
                        string driverVersion = driver["DriverVersion"]?.ToString() ?? "";
                        Image icon = defaultimg;

                        // The first keyword that matches wins, in the order listed. For example,
                        // "Intel USB 3.0 Host Controller" contains "usb" before "intel" is tested,
                        // so it gets the USB icon. Matches are plain substrings, so "lan" also
                        // matches inside longer words.
                        string lowerDeviceName = deviceName.ToLower();

                        if (lowerDeviceName.Contains("bluetooth"))
                            icon = Resources.bluetooth2;
                        else if (lowerDeviceName.Contains("usb"))
                            icon = Resources.usb1;
                        else if (lowerDeviceName.Contains("audio"))
                            icon = Resources.audio1;
                        else if (lowerDeviceName.Contains("intel"))
                            icon = Resources.intel;
                        else if (lowerDeviceName.Contains("wan"))
                            icon = Resources.wan1;
                        else if (lowerDeviceName.Contains("lan"))
                            icon = Resources.LAN;
                        else if (lowerDeviceName.Contains("microsoft"))
                            icon = Resources.micro;
                        else if (lowerDeviceName.Contains("personal"))
                            icon = Resources.parea;
                        else if (lowerDeviceName.Contains("volume"))
                            icon = Resources.volume;
                        else if (lowerDeviceName.Contains("local"))
                            icon = Resources.print;
                        else if (lowerDeviceName.Contains("computer"))
                            icon = Resources.comdevice;
                        else if (lowerDeviceName.Contains("hid"))
                            icon = Resources.HID;
                        else if (lowerDeviceName.Contains("remote"))
                            icon = Resources.remotedesktop;
                        else if (lowerDeviceName.Contains("phone"))
                            icon = Resources.phonebook;

                        // Every row gets the same status text. Whether it stays in the grid is
                        // decided later, only by the comparison against the database.
                        systemDriverData.Rows.Add(icon, deviceName, driverVersion, formattedDate, "Update available");
                    }
                }

            }


            catch (Exception ex)
            {
                // On a WMI failure the rows collected so far are kept and still deduplicated and
                // returned.
                MessageBox.Show(ex.Message);
            }

            // The LINQ query is lazy, so Any and CopyToDataTable each enumerate it. Example: two
            // "Generic USB Hub" rows with the same version leave one row, while a third with a
            // different version stays as its own row.
            var distinctRows = systemDriverData.AsEnumerable()
           .GroupBy(x => new
           {
               DriverName = x.Field<string>("DriverName"),
               DriverVersion = x.Field<string>("DriverVersion")
           })
           .Select(y => y.First()); // Take the first row of each group

            DataTable distinctDriverData;

            if (distinctRows.Any())
            {
                // CopyToDataTable throws on an empty sequence, which is why the else branch clones
                // the schema instead.
                distinctDriverData = distinctRows.CopyToDataTable();
            }
            else
            {
                // Return an empty table if no rows remain
                distinctDriverData = systemDriverData.Clone();
            }

            return distinctDriverData;
        }

        /// <summary>
        /// Returns null for a null or empty string and for any text ManagementDateTimeConverter
        /// cannot parse, so a bad date never stops the scan.
        /// </summary>
        private static DateTime? ToDateTime(string wmiDate) //20210208000000.500000+330
        {
            if (string.IsNullOrEmpty(wmiDate))
                return null;

            try
            {
                return System.Management.ManagementDateTimeConverter.ToDateTime(wmiDate);

            }
            catch
            {
                return null;
            }


        }
        /// <summary>
        /// Reads all of txndriverversion1 with no catch, so database errors reach StartScan's
        /// catch. The comparison needs that table's drivername and oldversion columns.
        /// </summary>
        private static DataTable GetDatabaseData()
        {
            DataTable databaseData = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection(Util.connectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM txndriverversion1", conn))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    adapter.Fill(databaseData);
                }
            }
            return databaseData;
        }
        /// <summary>
        /// For each system row, scans every database row for one whose drivername and oldversion
        /// equal the system name and version, so the work grows as system rows times database rows.
        /// Rows without a match are copied, ticked and bound to the grid, and the result is also
        /// stored in DataStorage for the save on close.
        /// </summary>
        private void CompareAndPopulateGrids(DataTable systemDriverData, DataTable databaseData)
        {
            // Clone copies only the schema. It includes Select because StartScan added it; the
            // check below covers tables that arrive without it.
            DataTable unmatchedData = systemDriverData.Clone(); // Table to store unmatched rows

            // Ensure the "Select" column exists in the unmatchedData table
            if (!unmatchedData.Columns.Contains("Select"))
            {
                unmatchedData.Columns.Add("Select", typeof(bool)); // Add "Select" checkbox column
            }

            // Populate the DataGridView with the unmatched rows
            foreach (DataRow driverRow in systemDriverData.Rows)
            {
                string systemDriverName = driverRow.Field<string>("DriverName");
                string systemDriverVersion = driverRow.Field<string>("DriverVersion");

                // Comparison is exact and case-sensitive on both fields. Field<string> throws
                // InvalidCastException if either database column holds a non-text type.
                bool matchFound = databaseData.AsEnumerable().Any(dbRow =>
                    dbRow.Field<string>("drivername") == systemDriverName &&
                    dbRow.Field<string>("oldversion") == systemDriverVersion);

                if (!matchFound)
                {
                    DataRow newRow = unmatchedData.NewRow();
                    // The cloned ItemArray fills every column, including Select, which is then
                    // overwritten with true.
                    newRow.ItemArray = (object[])driverRow.ItemArray.Clone();
                    
                    newRow["Select"] = true; // Set "Select" checkbox default to checked
                    unmatchedData.Rows.Add(newRow);
                }
            }
            // The grid must be bound before binddetail, which looks up the DriverName and Icon
            // columns by name.
            Util.systemdriverscan = unmatchedData.Rows.Count.ToString();
            unmatchedDataGridView.DataSource = unmatchedData;
            binddetail();
            DataStorage.UnmatchedDataTable = unmatchedData;

            // Setting the bound grid's cells writes the value through to the underlying table.
            if (unmatchedDataGridView.Columns["Select"] != null)
            {
                unmatchedDataGridView.Columns["Select"].Width = 67;
                foreach (DataGridViewRow row in unmatchedDataGridView.Rows)
                {
                    row.Cells["Select"].Value = true; // Mark all checkboxes as checked
                }
            }
        }




        /// <summary>
        /// Runs only on a real close; button1_Click hides the form, which does not raise this
        /// event.
        /// </summary>
        private void DiagonisNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save the unmatchedDataTable to file when the form is closing
            SaveUnmatchedDataTableToFile("unmatchedData.xml");
        }

        /// <summary>
        /// Writes nothing when no list exists, so an earlier file on disk is left as it was.
        /// </summary>
        private void SaveUnmatchedDataTableToFile(string filePath)
        {
            if (DataStorage.UnmatchedDataTable != null)
            {
                WithIconsAs(DataStorage.UnmatchedDataTable, typeof(byte[])).WriteXml(filePath, XmlWriteMode.WriteSchema);
            }
        }

        // An Image column cannot be written as XML: the saved list holds each icon's bytes.
        private static DataTable WithIconsAs(DataTable table, Type iconType)
        {
            // Changing a column's DataType is only allowed while the table has no rows, which
            // holds for this fresh clone. Writing XML needs a table name, and ReadXml reads back
            // the one saved here. values[0] relies on Icon being the first column, as
            // GetSystemDriverData builds it.
            DataTable converted = table.Clone();
            converted.TableName = "unmatchedData";
            converted.Columns["Icon"].DataType = iconType;
            foreach (DataRow row in table.Rows)
            {
                object[] values = row.ItemArray;
                // The direction follows iconType: typeof(Image) turns stored bytes back into an
                // image, and typeof(byte[]) turns an image into its encoded bytes.
                values[0] = iconType == typeof(Image) ? new ImageConverter().ConvertFrom(values[0]) : new ImageConverter().ConvertTo(values[0], iconType);
                converted.Rows.Add(values);
            }
            return converted;
        }

        /// <summary>
        /// Requires a Select column. Without one, the cell lookup throws ArgumentException.
        /// </summary>
        private void CheckAllCheckboxes()
        {
            foreach (DataGridViewRow row in unmatchedDataGridView.Rows)
            {
                row.Cells["Select"].Value = true; // Mark all checkboxes as checked
            }
        }



        private void binddetail()
        {
            // RowTemplate.Height applies to rows the grid creates after this call.
            unmatchedDataGridView.RowTemplate.Height = 65;

            // Enable row color customization
            unmatchedDataGridView.RowsDefaultCellStyle.BackColor = Color.White;
            unmatchedDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(230, 240, 250); // Very light blue

            // Ensure the borders are visible by enabling gridline display
            unmatchedDataGridView.BorderStyle = BorderStyle.None; // No outer border
            unmatchedDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal; // Horizontal gridlines

            // Enable header styling
            unmatchedDataGridView.EnableHeadersVisualStyles = false;
            unmatchedDataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(0, 70, 130); // Medium blue
            unmatchedDataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            unmatchedDataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);

            // Set font for cell content
            unmatchedDataGridView.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            unmatchedDataGridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(0, 120, 215); // Blue for selection
            unmatchedDataGridView.DefaultCellStyle.SelectionForeColor = Color.White;

            // Set column widths
            unmatchedDataGridView.Columns["DriverName"].Width = 630; // Adjust as needed
            // Both width settings need the bound table's DriverName and Icon columns; a grid bound
            // to a table without them throws NullReferenceException here.
            unmatchedDataGridView.Columns["Icon"].Width = 60;
            // Add a Details button column if not present
            if (!unmatchedDataGridView.Columns.Contains("Details"))
            {
                // Added only when absent, so repeated binds keep a single Details column. Rescan
                // removes it so that it is appended again after the newly bound columns.
                var detailsButtonColumn = new DataGridViewButtonColumn
                {
                    Name = "Details",
                    HeaderText = "Details",
                    Text = "View",
                    UseColumnTextForButtonValue = true
                };
                unmatchedDataGridView.Columns.Add(detailsButtonColumn);
            }



        }

        /// <summary>
        /// Returns an empty table on any failure after logging it. In StartScan that empty table
        /// makes Rows[0] throw.
        /// </summary>
        private static DataTable ExecuteSelectQuery(string connectionString, string tableName)
        {
            DataTable dataTable = new DataTable();
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM " + tableName, connection))
                    {
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                        {
                            adapter.Fill(dataTable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error executing select query: " + ex.Message);
            }
            return dataTable;
        }
        /// <summary>
        /// Rebinds the stored list without touching styling or the Details column, then ticks every
        /// row.
        /// </summary>
        private void LoadUnmatchedDataGrid()
        {
            // Load and display the unmatchedDataTable if it exists
            if (DataStorage.UnmatchedDataTable != null)
            {
                unmatchedDataGridView.DataSource = DataStorage.UnmatchedDataTable;

                CheckAllCheckboxes();
            }
        }

        /// <summary>
        /// Collects the address of every network interface that is up and is neither loopback nor
        /// tunnel, as hex byte pairs joined by colons, each followed by Environment.NewLine. It
        /// returns an empty string, not null, when no interface qualifies.
        /// </summary>
        private string GetMacAddresses()
        {
            string macAddresses = "";

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                    nic.OperationalStatus == OperationalStatus.Up)
                {
                    string macAddress = BitConverter.ToString(nic.GetPhysicalAddress().GetAddressBytes()).Replace("-", ":");
                    macAddresses += macAddress + Environment.NewLine;
                }
            }

            return macAddresses; // Return the MAC addresses
        }
        /// <summary>
        /// Opens the vendor page through the shell's default handler. It then replaces the content
        /// of the parent Overview's panelcontainer with an embedded activate form and hides this
        /// form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = "https://vendor.example/",
                    UseShellExecute = true // Allows Windows to determine the correct handler for the URL
                };
                Process.Start(psi);
                try
                {
                    // If ParentForm is not an Overview, the cast throws InvalidCastException. If
                    // it is null, the Controls access throws. Both are caught below, and Hide
                    // still runs.
                    Overview overview = (Overview)ParentForm;

                    overview.panelcontainer.Controls.Clear();


                    activate activateForm = new activate();
                    // A form must have TopLevel set to false before it can be added to another
                    // control's Controls collection; otherwise Add throws.
                    activateForm.TopLevel = false;
                    activateForm.FormBorderStyle = FormBorderStyle.None;
                    activateForm.Dock = DockStyle.Fill;

                    overview.panelcontainer.Controls.Add(activateForm);
                    activateForm.Show();


                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                Hide();

            }
            catch (Exception e1)
            {
                Console.WriteLine(e1.Message);
            }
        }

        /// <summary>
        /// Unbinds and clears the grid, resets labels and the bar, and removes the Details column.
        /// It then drops both the in-memory list and the saved file and calls StartScan. Nulling
        /// DataStorage matters because LoadUnmatchedDataTableFromFile leaves it unchanged when the
        /// file is gone, so a stale table would otherwise be reused instead of rescanning.
        /// </summary>
        private void btnrescan_Click(object sender, EventArgs e)
        {
            try
            {
                // Clear the data source and reset the DataGridView
                unmatchedDataGridView.DataSource = null;

                // Clear columns and rows manually if needed
                unmatchedDataGridView.Rows.Clear();
                lblstatus.Text = "";
                lblcount.Text = "";
                progressBar1.Value = 0;
                if (unmatchedDataGridView.Columns.Contains("Details"))
                {
                    unmatchedDataGridView.Columns.Remove("Details");
                }
                // Refresh the UI
                unmatchedDataGridView.Refresh();

                // Clear the DataTable in memory and the list saved at the last close
                DataStorage.UnmatchedDataTable = null;
                // File.Delete does not throw when the file does not exist, so a first rescan
                // without a saved list still proceeds.
                File.Delete("unmatchedData.xml");

                // Restart the scan process
                StartScan();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error during rescan: {ex.Message}", "Rescan Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disabled while running so a second click cannot start another pass over the same rows.
        /// Rows are handled one at a time. Each installer runs on the thread pool, and the await
        /// returns to the UI thread before the row is updated again.
        /// </summary>
        private async void btnupdateselected_Click(object sender, EventArgs e)
        {
            btnupdateselected.Enabled = false;

            // Collect rows with Select == true
            var rows = unmatchedDataGridView.Rows
                .Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow)
                .Where(r => Convert.ToBoolean(r.Cells["Select"].Value))
                .ToList();

            if (rows.Count == 0)
            {
                MessageBox.Show("No driver selected.");
                btnupdateselected.Enabled = true;
                return;
            }

            // Example: three ticked rows show "Updating 1/3: name", then 2/3 and 3/3 in lblcount.
            int total = rows.Count;
            int idx = 0;

            foreach (var row in rows)
            {
                idx++;
                string driverName = row.Cells["DriverName"].Value?.ToString() ?? "(unknown)";
                string newVersion = row.Cells["DriverVersion"].Value?.ToString();

                row.Cells["Status"].Value = "Preparing...";
                lblcount.Text = $"Updating {idx}/{total}: {driverName}";

                try
                {
                    // Resolve the local installer
                    var baseDir = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                        "DownloadedDrivers");

                    // GetFiles throws DirectoryNotFoundException when the folder is missing. That
                    // is caught per row, which marks every selected row "Error" while the loop
                    // continues.
                    var exeFiles = Directory.GetFiles(baseDir, "*.exe", SearchOption.AllDirectories);

                    // Pick the installer whose name contains the selected driver's name
                    var exePath = exeFiles.FirstOrDefault(f =>
                        Path.GetFileNameWithoutExtension(f)
                            .ToLower()
                            .Contains(driverName.ToLower()));
                    // Match rule: the lowercased file name without extension must contain the
                    // lowercased driver name. The first file in GetFiles order wins; for example,
                    // driver "USB Hub" matches "usb hub setup.exe" but not "usbhub.exe".
                    if (string.IsNullOrEmpty(exePath))
                    {
                        row.Cells["Status"].Value = "Installer not found";
                        continue;
                    }

                    row.Cells["Status"].Value = "Installing...";
                    var ok = await Task.Run(() => InstallDriverExe(exePath, row));
                    // InstallDriverExe also writes its own status through SetStatus. This line
                    // then replaces that text with "Updated" or "Update failed".
                    row.Cells["Status"].Value = ok ? "Updated" : "Update failed";
                }
                catch (Exception ex)
                {
                    row.Cells["Status"].Value = "Error";
                    Console.WriteLine($"Update error for {driverName}: {ex}");
                }

                // Gentle UI breathing space
                await Task.Delay(200);
            }

            // Reached after every selected row has been tried, whatever each row's outcome.
            lblcount.Text = "Update process completed.";
            MessageBox.Show("Selected driver updates finished.", "Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
            btnupdateselected.Enabled = true;
        }

        // InstallDriverExe runs on a worker thread: the row's status is set on the grid's thread.
        private static void SetStatus(DataGridViewRow row, string status)
        {
            // Invoke blocks the worker until the UI thread runs the update. The UI thread is
            // awaiting, not blocked, during the install, so the call can complete.
            row.DataGridView.Invoke(new Action(() => row.Cells["Status"].Value = status));
        }

        /// <summary>
        /// Starts the installer with quiet, no-restart and verbose-log arguments and a hidden
        /// window, captures both output streams, and waits for it to exit. Exit code 0 counts as
        /// success; any other code, or any exception while starting, returns false.
        /// </summary>
        private bool InstallDriverExe(string exePath, DataGridViewRow row)
        {
            try
            {
                // Create log file path
                var logPath = Path.Combine(Path.GetTempPath(), "DriverInstall.log");

                // Configure process start info
                var psi = new ProcessStartInfo
                {
                    FileName = exePath,
                    Arguments = "/quiet /norestart /L*v \"" + logPath + "\"",
                    UseShellExecute = false,                // Required for redirection
                    RedirectStandardOutput = true,          // Capture output
                    RedirectStandardError = true,           // Capture errors
                    CreateNoWindow = true,                  // Hide command window
                    Verb = "runas"
                };

                using (var proc = Process.Start(psi))
                {
                    // Read output/error streams, the error stream alongside, so neither pipe fills
                    Task<string> stdErrRead = proc.StandardError.ReadToEndAsync();
                    // Standard output is read on this thread while standard error drains in the
                    // background task started above.
                    string stdOut = proc.StandardOutput.ReadToEnd();
                    // Result blocks until the child closes its error stream.
                    string stdErr = stdErrRead.Result;

                    // Wait for completion
                    proc.WaitForExit();

                    // Any non-zero exit code is shown in the row; for example, exit code 3 shows
                    // "Failed (Code 3)".
                    if (proc.ExitCode == 0)
                    {
                        SetStatus(row, "Updated");
                        return true;
                    }
                    else
                    {
                        SetStatus(row, $"Failed (Code {proc.ExitCode})");
                        Console.WriteLine($"Driver install failed. Log: {logPath}");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures such as the file not being startable, which Process.Start
                // reports as an exception.
                SetStatus(row, $"Error: {ex.Message}");
                return false;
            }
        }



        /// Gather HardwareIDs for a given system device by name (DeviceName/FriendlyName contains driverName).
        internal static string[] GetHardwareIdsForDriver(string driverName)
        {
            // A device matches when its name contains driverName or driverName contains its name,
            // ignoring case; for example, "USB Root Hub (USB 3.0)" matches a device named "USB
            // Root Hub". DeviceName falls back to FriendlyName.
            try
            {
                var hids = new List<string>();
                var searcher = new ManagementObjectSearcher(
                    "SELECT DeviceName, FriendlyName, Manufacturer, HardwareID FROM Win32_PnPSignedDriver");
                foreach (ManagementObject o in searcher.Get())
                {
                    string dn = (o["DeviceName"] ?? o["FriendlyName"] ?? "").ToString();
                    if (string.IsNullOrWhiteSpace(dn)) continue;
                    if (dn.IndexOf(driverName, StringComparison.OrdinalIgnoreCase) >= 0
                        || driverName.IndexOf(dn, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        var raw = o["HardwareID"];
                        // WMI normally returns HardwareID as a string array; object arrays and
                        // single values are handled as well, and blank entries are dropped.
                        if (raw is string[] strArr) hids.AddRange(strArr.Where(x => !string.IsNullOrWhiteSpace(x)));
                        else if (raw is object[] objArr) hids.AddRange(objArr.Select(x => x?.ToString()).Where(x => !string.IsNullOrWhiteSpace(x))!);
                        else if (raw != null)
                        {
                            var s = raw.ToString();
                            if (!string.IsNullOrWhiteSpace(s)) hids.Add(s);
                        }
                        // Returns the distinct IDs of the first matching device that has at least
                        // one ID, so later matching devices are not looked at. Any WMI failure
                        // gives an empty array.
                        if (hids.Count > 0) return hids.Distinct().ToArray();
                    }
                }
            }
            catch
            {
                // ignore
            }

            return Array.Empty<string>();
        }

        /// <summary>
        /// Installs matching updates for this driver using the Windows Update Agent.
        /// </summary>
        public async Task<bool> InstallUpdateAsync(DriverItem item)
        {
            // The method contains no await, so it runs synchronously on the caller's thread and
            // returns an already completed task. A null item or null HardwareIds returns false.
            if (!_available || item?.HardwareIds == null) return false;

            try
            {
                // GetTypeFromProgID returns null when the Windows Update Agent COM class is not
                // registered.
                var wuaType = Type.GetTypeFromProgID("Microsoft.Update.Session");
                if (wuaType == null) return false;

                dynamic session = Activator.CreateInstance(wuaType)!;
                dynamic searcher = session.CreateUpdateSearcher();
                // Asks Windows Update for driver updates that are not yet installed.
                dynamic result = searcher.Search("IsInstalled=0 and Type='Driver'");

                // Collect matching updates by HardwareID substring
                dynamic toInstall = Activator.CreateInstance(Type.GetTypeFromProgID("Microsoft.Update.UpdateColl"))!;
                // An update is queued when any of the item's hardware IDs appears, ignoring case,
                // anywhere in its title or description. Updates whose properties throw are skipped
                // individually.
                foreach (dynamic upd in (IEnumerable)result.Updates)
                {
                    try
                    {
                        string title = (upd.Title as string) ?? "";
                        string description = (upd.Description as string) ?? "";

                        if (item.HardwareIds.Any(hid =>
                                title.IndexOf(hid, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                description.IndexOf(hid, StringComparison.OrdinalIgnoreCase) >= 0))
                        {
                            toInstall.Add(upd);
                        }
                    }
                    catch
                    {
                        // skip updates whose properties cannot be read
                    }
                }

                // With no matches, nothing is downloaded and the result is false.
                if (toInstall.Count == 0) return false;

                // Download
                dynamic downloader = session.CreateUpdateDownloader();
                downloader.Updates = toInstall;
                dynamic dl = downloader.Download();
                // Only succeeded or succeeded-with-errors lets the install go ahead; any other
                // download result code returns false.
                if (dl.ResultCode != (int)OperationResultCode.orcSucceeded && dl.ResultCode != (int)OperationResultCode.orcSucceededWithErrors) return false;

                // Install
                dynamic installer = session.CreateUpdateInstaller();
                installer.Updates = toInstall;
                dynamic inst = installer.Install();

                // The install result is judged by the same two codes as the download.
                return inst.ResultCode == (int)OperationResultCode.orcSucceeded || inst.ResultCode == (int)OperationResultCode.orcSucceededWithErrors;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Posts the MAC addresses, waits on the reply with .Result on the UI thread, and acts on
        /// four exact status and message pairs. Any other reply does nothing. JSON that
        /// deserializes to null throws on the status read, which the catch at the end logs.
        /// </summary>
        private void btnupdateall_Click(object sender, EventArgs e)
        {

                   string macAddresses = GetMacAddresses();

            string apiUrl = $"https://vendor.example/api/Time-Check";

            if (macAddresses != null)
            {
                // A new HttpClient is created and disposed on every click.
                using (HttpClient client = new HttpClient())
                {
                    // Create the request parameters
                    var requestParameters = new FormUrlEncodedContent(new[]
                    {
                    new KeyValuePair<string, string>("mac",macAddresses)
                });

                    try
                    {
                        // Specify the parameters in the POST request
                        HttpResponseMessage response = client.PostAsync(apiUrl, requestParameters).Result;
                        string json = response.Content.ReadAsStringAsync().Result;
                        // Deserialize JSON string
                        var jsonData = JsonConvert.DeserializeObject<MyObject>(json);
                        // Access individual elements
                        string status = jsonData.status;
                        string message = jsonData.message;
                        int trialremindays = Convert.ToInt32("15");

                        // Both "400" replies only show a message; no update runs.
                        if (status == "400" && message== "Your 15 days free trial has expired!")
                        {
                            MessageBox.Show("Your trial version has expired. Please activate the full version to access all features of the software.", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        }

                        if (status == "400" && message == "Your subscription has expired!")
                        {
                            MessageBox.Show("Your subscription has expired. Please activate the full version to access all features of the software.", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        }




                        // For an active trial the update path runs as in the subscription branch.
                        // The activation prompt at the end is shown whatever that path did,
                        // including when it failed.
                        if (status == "200" && message == "Your 15 days free trial is active!")
                        {
                            try
                            {
                                using (SQLiteConnection connection = new SQLiteConnection(Util.connectionString))
                                {
                                    connection.Open();

                                    try
                                    {
                                        using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM updatedriver", connection))
                                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                                        {
                                            DataTable updatedDriverTable = new DataTable();
                                            adapter.Fill(updatedDriverTable);

                                            if (updatedDriverTable.Rows.Count > 0)
                                            {
                                                string status1 = updatedDriverTable.Rows[0][1].ToString();
                                                MessageBox.Show("Your system is up to date.", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                                            }
                                            else
                                            {
                                                // CheckForUpdates must run before
                                                // DownloadAndInstallUpdates; the helper is given
                                                // lblmsg.
                                                WindowsUpdateHelper updatehelper = new WindowsUpdateHelper(lblmsg);

                                                updatehelper.CheckForUpdates();

                                                // Download and install updates
                                                updatehelper.DownloadAndInstallUpdates();

                                                string values = "True";
                                                // In a custom format string "/" is the culture's
                                                // date separator and HH is the 24-hour clock.
                                                string dates = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                                                Util.updatedriver(values, dates);
                                                // Passes a count of "0", the same call StartScan
                                                // makes with the scanned count.
                                                Util.UpdateCleaner("0");

                                                Settings.Default.LastDriverupdate = DateTime.Now;
                                                Settings.Default.Save();

                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }
                            MessageBox.Show("Please activate the full version to update all outdated drivers.", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                        }
                        // Here the connection is opened outside the inner try, so an open failure
                        // reaches the outer catch below.
                        if (status == "200" && message == "Your subscription is active!")
                        {
                            using (SQLiteConnection connection = new SQLiteConnection(Util.connectionString))
                            {
                                connection.Open();

                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM updatedriver", connection))
                                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                                    {
                                        DataTable updatedDriverTable = new DataTable();
                                        adapter.Fill(updatedDriverTable);

                                        if (updatedDriverTable.Rows.Count > 0)
                                        {
                                            string status1 = updatedDriverTable.Rows[0][1].ToString();
                                            MessageBox.Show("Your system is up to date.", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                                        }
                                        else
                                        {
                                            WindowsUpdateHelper updatehelper = new WindowsUpdateHelper(lblmsg);

                                            updatehelper.CheckForUpdates();

                                            // Download and install updates
                                            updatehelper.DownloadAndInstallUpdates();

                                            string values = "True";
                                            string dates = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                                            Util.updatedriver(values, dates);
                                            Util.UpdateCleaner("0");

                                            Settings.Default.LastDriverupdate = DateTime.Now;
                                            Settings.Default.Save();

                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                }
                            }

                        }
                    }
                    catch (Exception e1)
                    {
                        Console.WriteLine(e1.Message);

                    }
                }
            }
            else
            {
                Console.WriteLine("Unable to retrieve MAC address.");
            }

        }

        /// <summary>
        /// components is never assigned in InitializeComponent, so only the base disposal does work
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the button, Load and FormClosing handlers.
        /// AllowUserToAddRows is false, so the grid has no new-row placeholder.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lblmsg = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnupdateall = new System.Windows.Forms.Button();
            this.btnupdateselected = new System.Windows.Forms.Button();
            this.btnrescan = new System.Windows.Forms.Button();
            this.lblcount = new System.Windows.Forms.Label();
            this.lblstatus = new System.Windows.Forms.Label();
            this.unmatchedDataGridView = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unmatchedDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.lblmsg);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.btnupdateall);
            this.panel1.Controls.Add(this.btnupdateselected);
            this.panel1.Controls.Add(this.btnrescan);
            this.panel1.Controls.Add(this.lblcount);
            this.panel1.Controls.Add(this.lblstatus);
            this.panel1.Controls.Add(this.unmatchedDataGridView);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1465, 825);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(1211, 767);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(230, 40);
            this.button1.TabIndex = 17;
            this.button1.Text = "Activate Pro Version";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblmsg.Font = new System.Drawing.Font("Palatino Linotype", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmsg.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblmsg.Location = new System.Drawing.Point(286, 669);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(0, 37);
            this.lblmsg.TabIndex = 16;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 8);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(642, 29);
            this.progressBar1.TabIndex = 11;
            // 
            // btnupdateall
            // 
            this.btnupdateall.BackColor = System.Drawing.Color.Transparent;
            this.btnupdateall.FlatAppearance.BorderSize = 0;
            this.btnupdateall.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnupdateall.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnupdateall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnupdateall.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnupdateall.ForeColor = System.Drawing.Color.White;
            this.btnupdateall.Location = new System.Drawing.Point(1186, 666);
            this.btnupdateall.Name = "btnupdateall";
            this.btnupdateall.Size = new System.Drawing.Size(234, 43);
            this.btnupdateall.TabIndex = 10;
            this.btnupdateall.Text = "Update all drivers";
            this.btnupdateall.UseVisualStyleBackColor = false;
            this.btnupdateall.Click += new System.EventHandler(this.btnupdateall_Click);
            // 
            // btnupdateselected
            // 
            this.btnupdateselected.BackColor = System.Drawing.Color.Transparent;
            this.btnupdateselected.FlatAppearance.BorderSize = 0;
            this.btnupdateselected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnupdateselected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnupdateselected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnupdateselected.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnupdateselected.ForeColor = System.Drawing.Color.SeaGreen;
            this.btnupdateselected.Location = new System.Drawing.Point(839, 673);
            this.btnupdateselected.Name = "btnupdateselected";
            this.btnupdateselected.Size = new System.Drawing.Size(164, 34);
            this.btnupdateselected.TabIndex = 9;
            this.btnupdateselected.Text = "Update Selected";
            this.btnupdateselected.UseVisualStyleBackColor = false;
            this.btnupdateselected.Click += new System.EventHandler(this.btnupdateselected_Click);
            // 
            // btnrescan
            // 
            this.btnrescan.BackColor = System.Drawing.Color.Transparent;
            this.btnrescan.FlatAppearance.BorderSize = 0;
            this.btnrescan.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnrescan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnrescan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnrescan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnrescan.ForeColor = System.Drawing.Color.SeaGreen;
            this.btnrescan.Location = new System.Drawing.Point(996, 672);
            this.btnrescan.Name = "btnrescan";
            this.btnrescan.Size = new System.Drawing.Size(175, 34);
            this.btnrescan.TabIndex = 8;
            this.btnrescan.Text = "Rescan drivers";
            this.btnrescan.UseVisualStyleBackColor = false;
            this.btnrescan.Click += new System.EventHandler(this.btnrescan_Click);
            // 
            // lblcount
            // 
            this.lblcount.BackColor = System.Drawing.Color.Transparent;
            this.lblcount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblcount.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcount.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.lblcount.Location = new System.Drawing.Point(654, 9);
            this.lblcount.Name = "lblcount";
            this.lblcount.Size = new System.Drawing.Size(352, 29);
            this.lblcount.TabIndex = 7;
            this.lblcount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblstatus
            // 
            this.lblstatus.BackColor = System.Drawing.Color.Transparent;
            this.lblstatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblstatus.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblstatus.ForeColor = System.Drawing.Color.LightSalmon;
            this.lblstatus.Location = new System.Drawing.Point(1023, 12);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(418, 28);
            this.lblstatus.TabIndex = 6;
            this.lblstatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unmatchedDataGridView
            // 
            this.unmatchedDataGridView.AllowUserToAddRows = false;
            this.unmatchedDataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.unmatchedDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.unmatchedDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.unmatchedDataGridView.Location = new System.Drawing.Point(3, 49);
            this.unmatchedDataGridView.Name = "unmatchedDataGridView";
            this.unmatchedDataGridView.RowHeadersWidth = 62;
            this.unmatchedDataGridView.Size = new System.Drawing.Size(1452, 597);
            this.unmatchedDataGridView.TabIndex = 0;
            // 
            // DiagonisNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1470, 834);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DiagonisNew";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DiagonisNew_FormClosing);
            this.Load += new System.EventHandler(this.DiagonisNew_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unmatchedDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
