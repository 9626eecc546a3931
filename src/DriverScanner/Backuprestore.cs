/*
 * Lists the machine's signed drivers from WMI in a checkbox grid, exports the ticked ones with
 * pnputil into a new timestamped folder under Documents\DriverBackups, and manages that folder:
 * open it, zip it or delete it. On load, the columns are built and styled before rows are filled,
 * and the summary labels are read from saved settings. Ticking boxes, the select links and the
 * grid's own edits all update the selected count. The backup handler runs one pnputil export per
 * distinct INF name through RunProcessAsync, sharing one CancellationTokenSource with the cancel
 * button. Only a finished run with at least one success writes its summary back to those settings.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management; // WMI for driver info
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DriverScanner
{
    public class Backuprestore : Form
    {
        /// <summary>
        /// Non-null only while a backup runs: created before the first export and set to null in
        /// that run's finally block, so the cancel button does nothing outside a run.
        /// </summary>
        private CancellationTokenSource? backupCts;

        public Backuprestore()
        {
            // Must run first, since it creates panel1 and every other control that the next lines
            // and the Load handler use.
            InitializeComponent();
            // The image path is built by replacing the executable's file name with the image's
            // relative path; the two Replace calls cover the two casings of the file name.
            Image bgImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\DriverUpdater06.png").Replace("DriverScanner.EXE", "Image\\DriverUpdater06.png"));
            // Scaled once, to the form size at construction time; the file's image is then released.
            using (Image original = bgImage) bgImage = ResizeImage(original, this.Width, this.Height);
            panel1.BackgroundImage = bgImage;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;


        }

        /// <summary>
        /// Returns a new bitmap of exactly width by height with the whole source stretched into it;
        /// the caller owns the result and the source is left untouched.
        /// </summary>
        private System.Drawing.Image ResizeImage(System.Drawing.Image image, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }

        /// <summary>
        /// True only when the current process token is in the Administrators role; under UAC an
        /// unelevated administrator gets false.
        /// </summary>
        private bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        // -------------------- Process helper (async, cancellable) --------------------
        private async Task<int> RunProcessAsync(string file, string args, StringBuilder? log, CancellationToken token)
        {
            // Turns the Exited event into an awaitable result; the task completes with the process
            // exit code, or is cancelled through the token.
            var tcs = new TaskCompletionSource<int>();

            // create start info
            var psi = new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };

            // Without EnableRaisingEvents the Exited handler never runs and the await below would
            // never finish.
            var proc = new Process { StartInfo = psi, EnableRaisingEvents = true };

            // A null Data value marks the end of that stream, so only real lines reach the shared
            // log; a null log just drops the output.
            proc.OutputDataReceived += (s, e) => { if (e.Data != null) log?.AppendLine(e.Data); };
            proc.ErrorDataReceived += (s, e) => { if (e.Data != null) log?.AppendLine(e.Data); };

            // TrySetResult and TrySetCanceled both exist because exit and cancellation can race;
            // whichever comes first decides the task, and the other call is a no-op.
            proc.Exited += (s, e) =>
            {
                tcs.TrySetResult(proc.ExitCode);
            };

            // start
            proc.Start();
            // Asynchronous reading can only begin after Start; without it the redirected pipes
            // could fill and stall the child process.
            proc.BeginOutputReadLine();
            proc.BeginErrorReadLine();

            // cancellation: kill process when requested
            using (token.Register(() =>
            {
                // Runs on cancellation, or at once if the token is already cancelled. It kills the
                // process if it is still running; errors from a process that exits at the same
                // moment are swallowed.
                try { if (!proc.HasExited) proc.Kill(); }
                catch { /* ignore */ }
                tcs.TrySetCanceled();
            }))
            {
                // A cancelled task makes this await throw TaskCanceledException, which the backup
                // handler catches. The registration is disposed afterward, so a later cancel
                // cannot touch this finished process.
                return await tcs.Task;
            }
        }

        // -------------------- Load form / details --------------------
        private async void Backuprestore_Load(object sender, EventArgs e)
        {
            // These four values come from the last completed backup saved in btnnewbackup_Click;
            // before any backup they show whatever the settings hold by default.
            lbldate.Text = Properties.Settings.Default.Backupdate;
            lbltime.Text = Properties.Settings.Default.backuptime;
            lblDriverCount.Text = Properties.Settings.Default.drivercount; //drivercount
            lblSize.Text = Properties.Settings.Default.driversize; //driversize
                                                                 //Tooltip is added
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.btnopen, "Open backup folder");
            toolTip.SetToolTip(this.btnexport, "Export backup to file");
            toolTip.SetToolTip(this.btndelete, "Remove backup");


            progressBarBackup.Visible = false;
            btncancel.Enabled = false;
            lblStatus.Text = "";

            // Clearing first keeps a second Load from stacking duplicate columns.
            grdbackup.Columns.Clear();

            DataGridViewCheckBoxColumn chkCol = new DataGridViewCheckBoxColumn();
            chkCol.Name = "Select";
            chkCol.HeaderText = "";
            chkCol.Width = 50;
            grdbackup.Columns.Add(chkCol);

            // The column order must match the six values in each Rows.Add call in
            // LoadDriverDetails: checkbox, name, version, date, provider, INF name.
            grdbackup.Columns.Add("DriverName", "Driver Name");
            grdbackup.Columns.Add("DriverVersion", "Version");
            grdbackup.Columns.Add("DriverDate", "Date");
            grdbackup.Columns.Add("Provider", "Provider");
            grdbackup.Columns.Add("INFName", "Name");
            // binddetail looks up columns by name and sets RowTemplate.Height, so it must follow
            // the column setup and come before rows are added for the height to apply to them.
            binddetail();
            LoadDriverDetails();

           
           
        }

        private void LoadDriverDetails()
        {
            try
            {
                // Rows are cleared before the query, so a failure below leaves only the rows read
                // before the error.
                grdbackup.Rows.Clear();

                // Query WMI for driver info
                using ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    "SELECT DeviceName, DriverVersion, DriverDate, DriverProviderName,InfName FROM Win32_PnPSignedDriver");
                using ManagementObjectCollection drivers = searcher.Get();

                string driverDate = "";
                foreach (ManagementObject obj in drivers)
                {
                    // Reset for each driver, so a row whose date is missing or unparsable shows an
                    // empty date instead of the previous row's.
                    driverDate = "";
                    string name = obj["DeviceName"]?.ToString();
                    string version = obj["DriverVersion"]?.ToString();
                    string provider = obj["DriverProviderName"]?.ToString();
                    string infName = obj["InfName"]?.ToString();   // .INF name

                    if (obj["DriverDate"] != null)
                    {
                        string rawDate = obj["DriverDate"].ToString();

                        DateTime? formattedDate = ToDateTime(rawDate);
                        if (formattedDate.HasValue)
                        {
                            // The parsed local date is shown as day-month-year with two-digit day
                            // and month, separated by dashes.
                            driverDate = formattedDate.Value.ToString("dd-MM-yyyy");
                        }
                    }
                    // Add row with checkbox column as first cell
                    grdbackup.Rows.Add(new object[] { false, name, version, driverDate, provider, infName });

                }
            }
            catch (Exception ex)
            {
                // A WMI failure is shown, since the grid can stay empty or partly filled.
                Console.WriteLine(ex.ToString());
                MessageBox.Show("Unable to read the driver list: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Converts a WMI datetime string into a DateTime. An empty or null string, or any string
        /// the converter rejects, yields null instead of an exception.
        /// </summary>
        private static DateTime? ToDateTime(string wmiDate)
        {
            if (string.IsNullOrEmpty(wmiDate)) return null;

            try
            {
                return ManagementDateTimeConverter.ToDateTime(wmiDate);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Sets fill-width columns, full-row selection, no new-row line, no row headers and a blue
        /// bold header.
        /// </summary>
        private void StyleGrid()
        {

            // Grid Style
            grdbackup.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdbackup.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdbackup.AllowUserToAddRows = false;
            grdbackup.RowHeadersVisible = false;
            grdbackup.ColumnHeadersDefaultCellStyle.BackColor = Color.SteelBlue;
            grdbackup.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            grdbackup.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            grdbackup.EnableHeadersVisualStyles = false;
        }






        /// <summary>
        /// Applies fixed widths, alternating row colours, horizontal-only cell borders and header
        /// and cell fonts. Each column indexer throws if that column has not been added yet.
        /// </summary>
        private void binddetail()
        {
            // --- Apply Modern UI to DataGridView ---
            grdbackup.RowTemplate.Height = 50; // increase row height
            grdbackup.Columns["Select"].Width = 60;
            grdbackup.Columns["Provider"].Width = 200;
            grdbackup.Columns["INFName"].Width = 200;

      


            // Alternating row colors
            grdbackup.RowsDefaultCellStyle.BackColor = Color.White;
            grdbackup.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(230, 240, 250);

            // Grid style
            grdbackup.BorderStyle = BorderStyle.None;
            grdbackup.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            grdbackup.EnableHeadersVisualStyles = false;

            // Header style
            grdbackup.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(0, 70, 130);
            grdbackup.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            grdbackup.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);

            // Cells style
            grdbackup.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            grdbackup.DefaultCellStyle.SelectionBackColor = Color.FromArgb(0, 120, 215);
            grdbackup.DefaultCellStyle.SelectionForeColor = Color.White;
            grdbackup.Columns["DriverName"].Width = 500;
        }

      

        private void LoadBackupInfo()
        {
            DateTime now = DateTime.Now;
            lbldate.Text = now.ToString("dd-MM-yyyy");
            lbltime.Text = now.ToString("HH:mm:ss");

            int count = grdbackup.Rows.Count;
            lblDriverCount.Text = $"{count} drivers";

            // Placeholder size
            long size = count * 25; // in KB placeholder
            lblSize.Text = $"{size} KB";
        }

        // -------------------- Select helpers --------------------
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each programmatic change also raises CellValueChanged; the explicit
            // UpdateSelectedCount call afterward sets the final figure either way.
            foreach (DataGridViewRow row in grdbackup.Rows)
                row.Cells["Select"].Value = true;
            UpdateSelectedCount();
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in grdbackup.Rows)
                row.Cells["Select"].Value = false;
            UpdateSelectedCount();
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in grdbackup.Rows)
            {
                // A null cell counts as unchecked, so inverting turns it into true; true becomes
                // false and false becomes true.
                bool current = row.Cells["Select"].Value != null && (bool)row.Cells["Select"].Value;
                row.Cells["Select"].Value = !current;
            }
            UpdateSelectedCount();
        }

        private void UpdateSelectedCount()
        {
            // Counts rows whose checkbox holds true; a null value counts as unticked.
            int selected = grdbackup.Rows.Cast<DataGridViewRow>()
                .Count(r => r.Cells["Select"].Value != null && (bool)r.Cells["Select"].Value);
            lblSelected.Text = $"Selected: {selected}";
        }

        // A box ticked in the grid is committed at once, so the count follows it.
        private void grdbackup_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Without this commit, CellValueChanged would fire only after the cell leaves edit
            // mode, and the count would lag one click behind.
            if (grdbackup.IsCurrentCellDirty)
                grdbackup.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void grdbackup_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UpdateSelectedCount();
        }

        // -------------------- Backup button --------------------
        private async void btnnewbackup_Click(object sender, EventArgs e)
        {
            //  Admin check
            if (!IsAdministrator())
            {
                // Exports are only started from an elevated process.
                MessageBox.Show("Run as Administrator to back up drivers.");
                return;
            }

            // Destination folder
            string baseDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DriverBackups");
            // The folder name holds the date and the time to the second. CreateDirectory also
            // creates DriverBackups if it is missing, and does nothing if the folder already
            // exists.
            string dest = Path.Combine(baseDir, "DriverBackup_" + DateTime.Now.ToString("dd-MM-yyyy_HHmmss"));
            Directory.CreateDirectory(dest);

            //  Collect driver INF paths from grid (oemX.inf, not names)
            var infPaths = grdbackup.Rows.Cast<DataGridViewRow>()
                .Where(r => Convert.ToBoolean(r.Cells["Select"].Value))
                .Select(r => r.Cells["InfName"].Value?.ToString())
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Distinct()
                .ToList();

            // The selection keeps ticked rows only (Convert.ToBoolean turns null into false),
            // drops blank INF names, and exports rows that share an INF name once.
            if (infPaths.Count == 0)
            {
                MessageBox.Show("No drivers selected.");
                return;
            }

            // The button runs in one invocation can touch this token source: the cancel button's
            // handler reads it, and this handler's finally block clears it.
            backupCts = new CancellationTokenSource();
            // One backup at a time: the button comes back when this run ends.
            btnnewbackup.Enabled = false;
            progressBarBackup.Visible = true;
            btncancel.Enabled = true;
            progressBarBackup.Value = 0;
            // One step per export: with three INF names, Value goes 0, 1, 2, 3 and never passes
            // Maximum.
            progressBarBackup.Maximum = infPaths.Count;
            lblStatus.Text = "Starting backup...";

            var log = new StringBuilder();
            int ok = 0, fail = 0;

            try
            {
                foreach (var inf in infPaths)
                {
                    // Checked between exports, so a cancel that lands after one pnputil run ends
                    // stops the loop here instead of through an exception.
                    if (backupCts.Token.IsCancellationRequested) break;
                    lblStatus.Text = "Backing up " + inf + "...";

                    // Each INF name is exported into the run's folder; any quotes are stripped
                    // from the name so the quoted argument stays intact.
                    int code = await RunProcessAsync("pnputil.exe",
                        $"/export-driver \"{inf.Replace("\"", "")}\" \"{dest}\"", log, backupCts.Token);

                    // Any nonzero exit code counts as a failure; the output is only collected in
                    // the log.
                    if (code == 0) ok++; else fail++;

                    progressBarBackup.Value++;
                }


                // A cancel seen by the loop check ends here with a break; a cancel during an
                // export arrives as the exception caught below.
                lblStatus.Text = backupCts.IsCancellationRequested
                    ? "Backup cancelled."
                    : $"Backup finished. Success: {ok}, Failed: {fail}";
            }
            catch (TaskCanceledException)
            {
                // Raised by the await in RunProcessAsync when the cancel button fires while
                // pnputil is running.
                lblStatus.Text = "Backup cancelled.";
            }
            finally
            {
                // Runs on success, cancellation or any other exception, so the buttons are always
                // restored.
                btncancel.Enabled = false;
                btnnewbackup.Enabled = true;
                // Must be computed before backupCts is cleared. Example: 2 successes and 1
                // failure, not cancelled, gives true; 0 successes out of 3 gives false.
                bool completed = ok > 0 && !backupCts.IsCancellationRequested;
                backupCts = null;

                // Calculate folder size
                long dirSize = Directory.EnumerateFiles(dest, "*", SearchOption.AllDirectories)
                                        .Sum(f => new FileInfo(f).Length);

                // Update UI
                lbldate.Text = DateTime.Now.ToString("dd-MM-yyyy");
                // The labels show this run's result even when it is not saved, such as after a
                // cancel or when every export failed.
                lbltime.Text = DateTime.Now.ToString("HH:mm:ss");
                lblDriverCount.Text = $"{ok} driver(s)";
                // Bytes are shown as KB with up to two decimals: 1536 bytes gives 1.5 KB, 2048
                // bytes gives 2 KB.
                lblSize.Text = $"{dirSize / 1024.0:0.##} KB";
                // Only a backup that ran to its end with an export in it replaces the saved details.
                if (completed)
                {
                    // Writes the same date, time, count and size that the labels show; the Load
                    // handler reads these back next time.
                    DriverScanner.Properties.Settings.Default.Backupdate = DateTime.Now.ToString("dd-MM-yyyy");
                    DriverScanner.Properties.Settings.Default.backuptime = DateTime.Now.ToString("HH:mm:ss");
                    DriverScanner.Properties.Settings.Default.drivercount = $"{ok} driver(s)";
                    DriverScanner.Properties.Settings.Default.driversize = $"{dirSize / 1024.0:0.##} KB";
                    // Without Save, the new values would last only for this session.
                    Properties.Settings.Default.Save();
                }
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // The run's finally block resets the buttons and overwrites this status text once the
            // run stops.
            backupCts?.Cancel();
            lblStatus.Text = "Cancelling...";
        }

        private void btnopen_Click(object sender, EventArgs e)
        {
            try
            {
                string backupPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "DriverBackups");

                if (Directory.Exists(backupPath))
                {
                    // Opens the parent DriverBackups folder, which holds every run's folder, not
                    // just the latest one.
                    Process.Start("explorer.exe", backupPath);

                }
                else
                {
                    MessageBox.Show("⚠️ Backup folder not found!", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error opening backup folder: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
           
        }

        private void btnexport_Click(object sender, EventArgs e)
        {
            try
            {
                string backupPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "DriverBackups");

                if (!Directory.Exists(backupPath))
                {
                    MessageBox.Show("⚠️ No backups found to export!", "Export Backup",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Title = "Export Backup";
                    saveFileDialog.Filter = "Zip Files (*.zip)|*.zip";
                    saveFileDialog.FileName = "DriverBackup_" + DateTime.Now.ToString("dd-MM-yyyy_HHmmss") + ".zip";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // ZipFile.CreateFromDirectory throws if the target file exists, so a file
                        // the user chose to replace is deleted first.
                        if (File.Exists(saveFileDialog.FileName))
                            File.Delete(saveFileDialog.FileName); // Overwrite if exists

                        // Zips the whole DriverBackups tree, with every backup run's folder in it.
                        ZipFile.CreateFromDirectory(backupPath, saveFileDialog.FileName);

                        MessageBox.Show("✅ Backup exported successfully to:\n" + saveFileDialog.FileName,
                            "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error exporting backup: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btndelete_Click(object sender, EventArgs e)
        {
            try
            {
                string backupPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "DriverBackups");

                if (Directory.Exists(backupPath))
                {
                   
                    var result = MessageBox.Show(
                        "⚠️ Are you sure you want to delete all backups?\n\nThis action cannot be undone.",
                        "Confirm Delete",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        // Removes every backup folder under DriverBackups, together with the
                        // folder itself.
                        Directory.Delete(backupPath, recursive: true);
                        MessageBox.Show("✅ All backup files deleted successfully!",
                            "Delete Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("⚠️ Backup folder not found!", "Delete Backup",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error deleting backup folder: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a web page through the shell, then replaces the parent form's container content
        /// with an embedded activate form and hides this form.
        /// </summary>
        private void btnactivatepro_Click(object sender, EventArgs e)
        {
            try
            {
                // Open website in browser
                Process.Start(new ProcessStartInfo
                {
                    FileName = "https://www.product-site.example/",
                    UseShellExecute = true
                });
                try
                {
                    // Fails when this form is not hosted in an Overview parent. The error only
                    // goes to the console, and this form is still hidden below.
                    Overview overview = (Overview)this.ParentForm;
                    overview.panelcontainer.Controls.Clear();
                    activate activateForm = new activate();
                    // A form must stop being top level before it can be added as a child control
                    // of a panel.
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
                // Reached whether or not the embedding succeeded; only a failure to open the page
                // skips it, through the outer catch.
                this.Hide();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening website: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the ToolTip created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended and the grid is held in BeginInit/EndInit while properties are set,
        /// so all of it applies in one pass at the end. The Load and click handlers above are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new System.Windows.Forms.Panel();
            btnactivatepro = new System.Windows.Forms.Button();
            btndelete = new System.Windows.Forms.Button();
            btnexport = new System.Windows.Forms.Button();
            btnopen = new System.Windows.Forms.Button();
            lblStatus = new System.Windows.Forms.Label();
            progressBarBackup = new System.Windows.Forms.ProgressBar();
            btncancel = new System.Windows.Forms.Button();
            lblSize = new System.Windows.Forms.Label();
            lblDriverCount = new System.Windows.Forms.Label();
            lbltime = new System.Windows.Forms.Label();
            lbldate = new System.Windows.Forms.Label();
            lblSelected = new System.Windows.Forms.Label();
            linkLabel3 = new System.Windows.Forms.LinkLabel();
            linkLabel2 = new System.Windows.Forms.LinkLabel();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            grdbackup = new System.Windows.Forms.DataGridView();
            label1 = new System.Windows.Forms.Label();
            btnnewbackup = new System.Windows.Forms.Button();
            btnimport = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdbackup).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            panel1.Controls.Add(btnactivatepro);
            panel1.Controls.Add(btndelete);
            panel1.Controls.Add(btnexport);
            panel1.Controls.Add(btnopen);
            panel1.Controls.Add(lblStatus);
            panel1.Controls.Add(progressBarBackup);
            panel1.Controls.Add(btncancel);
            panel1.Controls.Add(lblSize);
            panel1.Controls.Add(lblDriverCount);
            panel1.Controls.Add(lbltime);
            panel1.Controls.Add(lbldate);
            panel1.Controls.Add(lblSelected);
            panel1.Controls.Add(linkLabel3);
            panel1.Controls.Add(linkLabel2);
            panel1.Controls.Add(linkLabel1);
            panel1.Controls.Add(grdbackup);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(btnnewbackup);
            panel1.Controls.Add(btnimport);
            panel1.Location = new System.Drawing.Point(11, 7);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1466, 825);
            panel1.TabIndex = 0;
            // 
            // btnactivatepro
            // 
            btnactivatepro.BackColor = System.Drawing.Color.Transparent;
            btnactivatepro.FlatAppearance.BorderSize = 0;
            btnactivatepro.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnactivatepro.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnactivatepro.FlatStyle = FlatStyle.Flat;
            btnactivatepro.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnactivatepro.ForeColor = System.Drawing.Color.White;
            btnactivatepro.Location = new System.Drawing.Point(1213, 761);
            btnactivatepro.Name = "btnactivatepro";
            btnactivatepro.Size = new System.Drawing.Size(234, 46);
            btnactivatepro.TabIndex = 16;
            btnactivatepro.Text = "Activate Pro Version";
            btnactivatepro.UseVisualStyleBackColor = false;
            btnactivatepro.Click += btnactivatepro_Click;
            // 
            // btndelete
            // 
            btndelete.BackColor = System.Drawing.Color.Transparent;
            btndelete.FlatAppearance.BorderSize = 0;
            btndelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btndelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btndelete.FlatStyle = FlatStyle.Flat;
            btndelete.Location = new System.Drawing.Point(1331, 126);
            btndelete.Name = "btndelete";
            btndelete.Size = new System.Drawing.Size(35, 34);
            btndelete.TabIndex = 17;
            btndelete.UseVisualStyleBackColor = false;
            btndelete.Click += btndelete_Click;
            // 
            // btnexport
            // 
            btnexport.BackColor = System.Drawing.Color.Transparent;
            btnexport.FlatAppearance.BorderSize = 0;
            btnexport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnexport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnexport.FlatStyle = FlatStyle.Flat;
            btnexport.Location = new System.Drawing.Point(1281, 125);
            btnexport.Name = "btnexport";
            btnexport.Size = new System.Drawing.Size(33, 34);
            btnexport.TabIndex = 16;
            btnexport.UseVisualStyleBackColor = false;
            btnexport.Click += btnexport_Click;
            // 
            // btnopen
            // 
            btnopen.BackColor = System.Drawing.Color.Transparent;
            btnopen.FlatAppearance.BorderSize = 0;
            btnopen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnopen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnopen.FlatStyle = FlatStyle.Flat;
            btnopen.Location = new System.Drawing.Point(1228, 125);
            btnopen.Name = "btnopen";
            btnopen.Size = new System.Drawing.Size(38, 34);
            btnopen.TabIndex = 15;
            btnopen.UseVisualStyleBackColor = false;
            btnopen.Click += btnopen_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new System.Drawing.Point(790, 673);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(59, 25);
            lblStatus.TabIndex = 14;
            lblStatus.Text = "label2";
            // 
            // progressBarBackup
            // 
            progressBarBackup.Location = new System.Drawing.Point(55, 673);
            progressBarBackup.Name = "progressBarBackup";
            progressBarBackup.Size = new System.Drawing.Size(694, 28);
            progressBarBackup.TabIndex = 13;
            // 
            // btncancel
            // 
            btncancel.BackColor = System.Drawing.Color.Transparent;
            btncancel.FlatAppearance.BorderSize = 0;
            btncancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btncancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btncancel.FlatStyle = FlatStyle.Flat;
            btncancel.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            btncancel.ForeColor = System.Drawing.Color.White;
            btncancel.Location = new System.Drawing.Point(1175, 652);
            btncancel.Name = "btncancel";
            btncancel.Size = new System.Drawing.Size(214, 46);
            btncancel.TabIndex = 12;
            btncancel.Text = "Cancel Backup";
            btncancel.UseVisualStyleBackColor = false;
            btncancel.Click += btncancel_Click;
            // 
            // lblSize
            // 
            lblSize.AutoSize = true;
            lblSize.BackColor = System.Drawing.Color.Transparent;
            lblSize.ForeColor = System.Drawing.Color.SeaGreen;
            lblSize.Location = new System.Drawing.Point(666, 128);
            lblSize.Name = "lblSize";
            lblSize.Size = new System.Drawing.Size(0, 25);
            lblSize.TabIndex = 11;
            lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDriverCount
            // 
            lblDriverCount.AutoSize = true;
            lblDriverCount.BackColor = System.Drawing.Color.Transparent;
            lblDriverCount.ForeColor = System.Drawing.Color.SeaGreen;
            lblDriverCount.Location = new System.Drawing.Point(516, 126);
            lblDriverCount.Name = "lblDriverCount";
            lblDriverCount.Size = new System.Drawing.Size(0, 25);
            lblDriverCount.TabIndex = 10;
            lblDriverCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbltime
            // 
            lbltime.AutoSize = true;
            lbltime.BackColor = System.Drawing.Color.Transparent;
            lbltime.ForeColor = System.Drawing.Color.SeaGreen;
            lbltime.Location = new System.Drawing.Point(386, 125);
            lbltime.Name = "lbltime";
            lbltime.Size = new System.Drawing.Size(0, 25);
            lbltime.TabIndex = 9;
            lbltime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbldate
            // 
            lbldate.AutoSize = true;
            lbldate.BackColor = System.Drawing.Color.Transparent;
            lbldate.FlatStyle = FlatStyle.Flat;
            lbldate.ForeColor = System.Drawing.Color.SeaGreen;
            lbldate.Location = new System.Drawing.Point(228, 125);
            lbldate.Name = "lbldate";
            lbldate.Size = new System.Drawing.Size(0, 25);
            lbldate.TabIndex = 8;
            lbldate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSelected
            // 
            lblSelected.AutoSize = true;
            lblSelected.BackColor = System.Drawing.Color.Transparent;
            lblSelected.FlatStyle = FlatStyle.Flat;
            lblSelected.Font = new System.Drawing.Font("Segoe UI", 12F);
            lblSelected.ForeColor = System.Drawing.Color.SeaGreen;
            lblSelected.Location = new System.Drawing.Point(228, 184);
            lblSelected.Name = "lblSelected";
            lblSelected.Size = new System.Drawing.Size(0, 32);
            lblSelected.TabIndex = 7;
            // 
            // linkLabel3
            // 
            linkLabel3.AutoSize = true;
            linkLabel3.BackColor = System.Drawing.Color.Transparent;
            linkLabel3.Font = new System.Drawing.Font("Segoe UI", 12F);
            linkLabel3.LinkColor = System.Drawing.Color.Green;
            linkLabel3.Location = new System.Drawing.Point(672, 184);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new System.Drawing.Size(177, 32);
            linkLabel3.TabIndex = 6;
            linkLabel3.TabStop = true;
            linkLabel3.Text = "Invert selection";
            linkLabel3.LinkClicked += linkLabel3_LinkClicked;
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.BackColor = System.Drawing.Color.Transparent;
            linkLabel2.Font = new System.Drawing.Font("Segoe UI", 12F);
            linkLabel2.LinkColor = System.Drawing.Color.Green;
            linkLabel2.Location = new System.Drawing.Point(518, 184);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(136, 32);
            linkLabel2.TabIndex = 5;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Deselect all";
            linkLabel2.LinkClicked += linkLabel2_LinkClicked;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.BackColor = System.Drawing.Color.Transparent;
            linkLabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            linkLabel1.ForeColor = System.Drawing.Color.Green;
            linkLabel1.LinkColor = System.Drawing.Color.SeaGreen;
            linkLabel1.Location = new System.Drawing.Point(402, 184);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(109, 32);
            linkLabel1.TabIndex = 4;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Select all";
            linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // grdbackup
            // 
            grdbackup.AllowUserToAddRows = false;
            grdbackup.BackgroundColor = System.Drawing.SystemColors.Control;
            grdbackup.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdbackup.Location = new System.Drawing.Point(55, 240);
            grdbackup.Name = "grdbackup";
            grdbackup.RowHeadersWidth = 62;
            grdbackup.Size = new System.Drawing.Size(1334, 349);
            grdbackup.TabIndex = 3;
            grdbackup.CurrentCellDirtyStateChanged += grdbackup_CurrentCellDirtyStateChanged;
            grdbackup.CellValueChanged += grdbackup_CellValueChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.FlatStyle = FlatStyle.Flat;
            label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.SeaGreen;
            label1.Location = new System.Drawing.Point(178, 42);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(240, 32);
            label1.TabIndex = 2;
            label1.Text = "Backup and Restore";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnnewbackup
            // 
            btnnewbackup.BackColor = System.Drawing.Color.Transparent;
            btnnewbackup.FlatAppearance.BorderSize = 0;
            btnnewbackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnnewbackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnnewbackup.FlatStyle = FlatStyle.Flat;
            btnnewbackup.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            btnnewbackup.ForeColor = System.Drawing.Color.White;
            btnnewbackup.Location = new System.Drawing.Point(1167, 42);
            btnnewbackup.Name = "btnnewbackup";
            btnnewbackup.Size = new System.Drawing.Size(222, 38);
            btnnewbackup.TabIndex = 1;
            btnnewbackup.Text = "New Backup";
            btnnewbackup.UseVisualStyleBackColor = false;
            btnnewbackup.Click += btnnewbackup_Click;
            // 
            // btnimport
            // 
            btnimport.BackColor = System.Drawing.Color.Transparent;
            btnimport.FlatAppearance.BorderSize = 0;
            btnimport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnimport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnimport.FlatStyle = FlatStyle.Flat;
            btnimport.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnimport.ForeColor = System.Drawing.Color.SeaGreen;
            btnimport.Location = new System.Drawing.Point(1023, 42);
            btnimport.Name = "btnimport";
            btnimport.Size = new System.Drawing.Size(117, 38);
            btnimport.TabIndex = 0;
            btnimport.Text = "Import";
            btnimport.UseVisualStyleBackColor = false;
            // 
            // Backuprestore
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(1500, 835);
            Controls.Add(panel1);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "Backuprestore";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Load += Backuprestore_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdbackup).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Owns components created with it, such as toolTip1; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnimport;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnnewbackup;
        private System.Windows.Forms.DataGridView grdbackup;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Label lblDriverCount;
        private System.Windows.Forms.Label lbltime;
        private System.Windows.Forms.Label lbldate;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progressBarBackup;
        private System.Windows.Forms.Button btnopen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btndelete;
        private System.Windows.Forms.Button btnexport;
        private System.Windows.Forms.Button btnactivatepro;
    }
}
