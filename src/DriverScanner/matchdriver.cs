/*
 * Compares the installed Microsoft and Intel drivers, read from WMI, with the rows of a SQLite
 * table and shows them in two grids: drivers whose version equals some row's newversion, and all
 * the rest. The Load handler wired in InitializeComponent does the work in order: read both
 * sources, add a checkbox and a button column to the unmatched grid, put the grids on the form,
 * title them and fill them. A click on a row's button passes that driver's name, version and
 * hardware IDs to DiagonisNew.
 */
using System.Management;
using System.Data.SQLite;
using System.Windows.Forms.VisualStyles;
using System.Data;

namespace DriverScanner
{
    using Newtonsoft.Json;

    public partial class matchdriver : Form
    {
        private DataGridView unmatchedDataGridView = new DataGridView();
        private System.ComponentModel.IContainer components = null;
        public matchdriver()
        {
            InitializeComponent();
        }
        private void matchdriver_Load(object sender, EventArgs e)
        {
            // Both reads run on the UI thread before anything is shown; a WMI failure only shows a
            // message, but a database exception is not caught here and escapes the Load handler.
            DataTable systemDriverData = GetSystemDriverData();
            DataTable databaseData = GetDatabaseData();

            DataGridView matchedDataGridView = new DataGridView();

            int unmatchedGridViewY = 200;

            // Move the unmatchedDataGridView downward
            unmatchedDataGridView.Location = new Point(unmatchedDataGridView.Location.X, unmatchedGridViewY);

            unmatchedDataGridView.AllowUserToAddRows = false;

            DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn
            {
                HeaderText = "",
                Width = 40,
                Name = "CheckBoxColumn"
            };
            unmatchedDataGridView.Columns.Insert(0, checkBoxColumn);

            // Add Update Driver button column
            DataGridViewButtonColumn updateDriverButtonColumn = new DataGridViewButtonColumn
            {
                HeaderText = "",
                Name = "ButtonColumn",
                Text = "Update Driver",
                UseColumnTextForButtonValue = true,
                FlatStyle = FlatStyle.Flat,
                DefaultCellStyle = { ForeColor = Color.Blue }
            };

            unmatchedDataGridView.Columns.Add(updateDriverButtonColumn);

            // CellContentClick also fires for the checkbox cells, so the handler filters on the
            // column named ButtonColumn.
            unmatchedDataGridView.CellContentClick += UpdateDriverButtonClick;
            // Both grids are on the form before their setup, which puts each one's title beside it.
            Controls.Add(matchedDataGridView);
            Controls.Add(unmatchedDataGridView);
            SetupDataGridView(matchedDataGridView, "Matched Drivers");
            SetupDataGridView(unmatchedDataGridView, "Unmatched Drivers");

            // Setting DataSource adds one generated column per table column, named after it, which
            // is how the click handler can read Cells["DriverName"] and Cells["DriverVersion"].
            CompareAndPopulateGrids(systemDriverData, databaseData, matchedDataGridView, unmatchedDataGridView);
            #region Unmatching
            unmatchedDataGridView.Location = new Point(30, matchedDataGridView.Top + 200);

            Controls.Add(unmatchedDataGridView);
            #endregion
        }

        /// <summary>
        /// Returns one row per device name, holding name and version; Status stays empty because
        /// Rows.Add fills columns in order and only two values are given.
        /// </summary>
        private static DataTable GetSystemDriverData()
        {
            var systemDriverData = new DataTable();

            ImageList img = new ImageList();

            systemDriverData.Columns.Add("DriverName");

            systemDriverData.Columns.Add("DriverVersion");

            systemDriverData.Columns.Add("Status");


            try
            {
                ManagementObjectSearcher microsoftSearcher = new ManagementObjectSearcher("select DeviceName,FriendlyName,DriverVersion,Description from Win32_PnPSignedDriver  WHERE Manufacturer LIKE 'Microsoft%'");
                ManagementObjectSearcher intelSearcher = new ManagementObjectSearcher("select DeviceName,FriendlyName,DriverVersion,Description from Win32_PnPSignedDriver  WHERE Manufacturer LIKE 'Intel%'");

                foreach (ManagementObject obj in microsoftSearcher.Get())
                {
                    // Unnamed devices are skipped, so every DriverName is non-null and usable as
                    // the grouping key below.
                    if (obj["DeviceName"] != null)
                    {
                        systemDriverData.Rows.Add(obj["DeviceName"], obj["DriverVersion"]);
                    }
                }
                foreach (ManagementObject obj in intelSearcher.Get())
                {
                    if (obj["DeviceName"] != null)
                    {
                        systemDriverData.Rows.Add(obj["DeviceName"], obj["DriverVersion"]);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown but not rethrown, so rows gathered before the failure are
                // still returned.
                MessageBox.Show(ex.ToString());
            }
            // Each group keeps its first row, and Microsoft rows are added before Intel ones: a
            // device named A seen as 1.0 by the Microsoft query and 2.0 by the Intel query is kept
            // as 1.0.
            var distinctDriver = systemDriverData.AsEnumerable()
    .GroupBy(x => x.Field<string>("DriverName"))
    .Select(y => y.First());


            // CopyToDataTable throws on an empty sequence, so with no drivers an empty clone with
            // the same three columns is returned instead.
            DataTable distinctDriversTable = distinctDriver.Any() ? distinctDriver.CopyToDataTable() : systemDriverData.Clone();

            return distinctDriversTable;
        }
        /// <summary>
        /// Loads every row and column of txndriverversion1; the comparison needs a newversion
        /// column in it. The using blocks dispose the connection, command and adapter even if Fill
        /// throws.
        /// </summary>
        private static DataTable GetDatabaseData()
        {
            DataTable dataTable = new DataTable();

            using (SQLiteConnection connection = new SQLiteConnection(Util.connectionString))
            {
                connection.Open();

                // SQL query to fetch data from SQLite table
                string sqlQuery = "SELECT * FROM txndriverversion1";

                using (SQLiteCommand command = new SQLiteCommand(sqlQuery, connection))
                {
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                    {
                        adapter.Fill(dataTable);
                    }
                }
            }

            return dataTable;
        }
        /// <summary>
        /// The title label is made only when the grid already has a parent, and it is docked to the
        /// top of that parent.
        /// </summary>
        private static void SetupDataGridView(DataGridView dataGridView, string title)
        {
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.ReadOnly = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView.AllowUserToOrderColumns = true;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.MultiSelect = false;
            dataGridView.Font = new Font("Arial", 9f, FontStyle.Bold);
            dataGridView.RowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            if (dataGridView.Parent != null)
            {
                Label titleLabel = new Label
                {
                    Text = title,
                    Dock = DockStyle.Top,
                    Font = new Font("Arial", 12f, FontStyle.Bold)
                };

                dataGridView.Parent.Controls.Add(titleLabel);
            }
        }

        /// <summary>
        /// Matching is by version string only: the inner join yields a system row once per database
        /// row whose newversion equals its DriverVersion, so a version found in two database rows
        /// lists the driver twice. Join skips null keys, so a driver without a version never
        /// matches and lands in the unmatched grid.
        /// </summary>
        private static void CompareAndPopulateGrids(DataTable systemDriverData, DataTable databaseData, DataGridView matchedDataGridView, DataGridView unmatchedDataGridView)
        {
            // Compare system driver data with database data and populate the matched grid
            var matchedData = systemDriverData.AsEnumerable()
                .Join(databaseData.AsEnumerable(),
                    sysRow => sysRow.Field<string>("DriverVersion"),
                    dbRow => dbRow.Field<string>("newversion"),
                    (sysRow, dbRow) => sysRow);

            // Display matched data in the matchedDataGridView
            matchedDataGridView.DataSource = matchedData.Any() ? matchedData.CopyToDataTable() : systemDriverData.Clone();

            // Compare system driver data with database data and populate the unmatched grid
            DataTable unmatchedDataTable = systemDriverData.Clone(); // Create an empty table with the schema of systemDriverData
            // matchedData is a deferred query, so each Any call reruns the join; a row is
            // unmatched when no matched row shares its version, such as a driver at 3.1 with no
            // 3.1 in newversion.
            foreach (DataRow sysRow in systemDriverData.Rows)
            {
                if (!matchedData.Any(row => row.Field<string>("DriverVersion") == sysRow.Field<string>("DriverVersion")))
                {
                    unmatchedDataTable.ImportRow(sysRow);
                }
            }

            // Display unmatched data in the unmatchedDataGridView
            unmatchedDataGridView.DataSource = unmatchedDataTable;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the window itself is set up here; the grids are filled and placed by the Load
        /// handler registered below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(matchdriver));
            SuspendLayout();
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(1056, 572);
            Icon = ((Icon)resources.GetObject("$this.Icon"));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "matchdriver";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += matchdriver_Load;
            ResumeLayout(false);

        }
        /// <summary>
        /// Runs the click handler as if the button cell of rowIndex had been clicked; the handler
        /// is async void, so this returns at its first await. If the button column was never added,
        /// nothing happens.
        /// </summary>
        private void FireUpdateDriverButtonClick(int rowIndex)
        {
            if (unmatchedDataGridView.Columns.Contains("ButtonColumn"))
            {
                DataGridViewCellEventArgs eventArgs = new DataGridViewCellEventArgs(unmatchedDataGridView.Columns["ButtonColumn"].Index, rowIndex);
                UpdateDriverButtonClick(unmatchedDataGridView, eventArgs);
            }
        }

        /// <summary>
        /// A click in the row's "Update Driver" button installs that driver's update through the
        /// diagnostics page's Windows Update path and tells the user the outcome.
        /// </summary>
        private async void UpdateDriverButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || unmatchedDataGridView.Columns[e.ColumnIndex].Name != "ButtonColumn")
            {
                return;
            }
            DataGridViewRow row = unmatchedDataGridView.Rows[e.RowIndex];
            string driverName = row.Cells["DriverName"].Value?.ToString();
            var item = new UTIL.DriverItem
            {
                Name = driverName,
                CurrentVersion = row.Cells["DriverVersion"].Value?.ToString(),
                HardwareIds = DiagonisNew.GetHardwareIdsForDriver(driverName)
            };
            using (DiagonisNew diagonis = new DiagonisNew())
            {
                // The await hands control back to the message loop while the install runs; the
                // DiagonisNew instance is disposed only after it finishes and the modal message
                // box is closed.
                bool updated = await diagonis.InstallUpdateAsync(item);
                MessageBox.Show(updated ? driverName + " was updated." : "No update could be installed for " + driverName + ".", "Update Driver");
            }
        }
    }
}
