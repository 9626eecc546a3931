/*
 * Hosts the main window: a header strip of six buttons, each of which swaps a borderless child
 * form into the lower panel. Construction records a first-run time in the registry, registers the
 * executable under the per-user RunOnce key, and starts two five-hour UI timers. One timer posts
 * the joined MAC addresses for a trial check, and the other fetches a push message with an image.
 * Both calls run on the shared HttpClient and use ConfigureAwait(false), so their results come
 * back to the UI thread through BeginInvoke before any popup is shown. Closing the window only
 * hides it to the tray, unless the Exit menu item first sets _exiting.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.Http;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;

namespace DriverScanner
{
    public partial class Overview : Form
    {
        /// <summary>
        /// Tray icon, created in Overview_Load rather than in the constructor, so it stays null
        /// until the form has loaded; FormClosing and CloseApplication both use it.
        /// </summary>
        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.Timer trialTimer;
        /// <summary>
        /// Status code from the most recent trial response, shared by all three trial checks; each
        /// posted delegate reads this field when it runs, not a copy taken at post time.
        /// </summary>
        private string responsecode = string.Empty;
        /// <summary>
        /// One client serves every request the form makes; CloseApplication disposes it just before
        /// the application exits.
        /// </summary>
        private readonly HttpClient httpClient = new HttpClient();
        private string responsecode1 = string.Empty;
        /// <summary>
        /// Holds the first push message text from the last successful fetch, overwritten on each
        /// fetch that returns at least one item.
        /// </summary>
        private string responsemsg1 = string.Empty;
        /// <summary>
        /// Per-user key under HKCU holding the first-run timestamp; SaveInstallationDate creates it
        /// and GetInstallationDate reads it first.
        /// </summary>
        private const string RegistryKeyPath = @"SOFTWARE\MyApp";
        private const string InstallationDateKey = "InstallationDate";
        private string lastMessage = string.Empty;
        private DateTime lastMessageTime = DateTime.MinValue;
        private DateTime lastShownTime = DateTime.MinValue;
        private System.Windows.Forms.Timer _pushnotification;
        /// <summary>
        /// Set only by CloseApplication; while false, Overview_FormClosing cancels every close and
        /// hides the window to the tray instead.
        /// </summary>
        private bool _exiting;
        /// <summary>
        /// Case-insensitive substring matched against DisplayName values of machine-wide uninstall
        /// entries when the per-user timestamp is missing.
        /// </summary>
        private const string SoftwareName = "MyApp";
        private const int REPEAT_INTERVAL_HOURS = 9;

        /// <summary>
        /// Order matters: InitializeComponent must run first, because every later step touches
        /// designer controls, and the trial timer setup writes the first-run date before its timer
        /// starts.
        /// </summary>
        public Overview()
        {
            InitializeComponent();
            InitializeTrialTimer();
            Initializepushnotification();
            AddApplicationToStartUp();
            // The path is built by replacing the executable's file name in its full path, in
            // either casing shown, with the relative image path; if neither spelling matches, the
            // path is left unchanged.
            System.Drawing.Image backgroundImage = System.Drawing.Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\overviewheader.png").Replace("DriverScanner.EXE", "Image\\overviewheader.png"));
            // The header is scaled once to the form's size at construction time, and the file's
            // image released.
            using (System.Drawing.Image original = backgroundImage) backgroundImage = ResizeImage(original, this.Width, this.Height);
            // The header is sized to the whole form, not to the panel, and Stretch then scales it
            // again to fit panel1's 1480 by 160 area.
            panel1.BackgroundImage = backgroundImage;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;

            try
            {
                // The first page is built here the same way as in btnoverview_Click, except that
                // layout is not suspended; Newhome receives this form as its constructor argument.
                panelcontainer.Controls.Clear();
                Newhome overviewpage = new Newhome(this);
                overviewpage.TopLevel = false;
                overviewpage.FormBorderStyle = FormBorderStyle.None;
                overviewpage.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(overviewpage);
                overviewpage.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns a new bitmap of exactly width by height with the whole source drawn scaled into
        /// it, ignoring aspect ratio; the caller owns the result, and the source is not disposed
        /// here.
        /// </summary>
        private System.Drawing.Image ResizeImage(System.Drawing.Image image, int width, int height)
        {
            var resizedImage = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(resizedImage))
            {
                graphics.DrawImage(image, 0, 0, width, height);
            }
            return resizedImage;
        }

        /// <summary>
        /// Builds the tray icon with an Open item that restores the window and an Exit item that
        /// really quits; a double-click also restores it. Its icon path uses the same file-name
        /// replacement as the header image.
        /// </summary>
        private void InitializeSystemTray()
        {
            notifyIcon = new NotifyIcon();
            System.Drawing.Icon icon = new System.Drawing.Icon(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\kenpng.ico").Replace("DriverScanner.EXE", "Image\\kenpng.ico"));
            notifyIcon.Icon = icon;
            notifyIcon.Text = "DriverScanner";

            contextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem openMenuItem = new ToolStripMenuItem("Open");
            ToolStripMenuItem exitMenuItem = new ToolStripMenuItem("Exit");
            openMenuItem.Click += OpenMenuItem_Click;
            exitMenuItem.Click += ExitMenuItem_Click;
            contextMenuStrip.Items.Add(openMenuItem);
            contextMenuStrip.Items.Add(exitMenuItem);
            notifyIcon.ContextMenuStrip = contextMenuStrip;
            notifyIcon.DoubleClick += NotifyIcon_DoubleClick;
            notifyIcon.Visible = true;
        }

        /// <summary>
        /// The install date is saved before the timer starts, so the first tick can already find it
        /// in the registry.
        /// </summary>
        private void InitializeTrialTimer()
        {
            SaveInstallationDate();
            // 5 * 60 * 1000 * 60 is 18,000,000 ms, which is five hours; a Forms timer waits one
            // full interval, so the first check runs five hours after start.
            trialTimer = new System.Windows.Forms.Timer
            {
                Interval = 5 * 60 * 1000 * 60
            };
            // The async lambda lets the UI-thread Tick event start the network check without
            // blocking; any exception stays inside TrialTimer_TickAsync, which catches everything.
            trialTimer.Tick += async (s, e) => await TrialTimer_TickAsync(s, e);
            trialTimer.Start();
        }

        /// <summary>
        /// CreateSubKey opens the key, or creates it if absent, and the value is written only when
        /// missing, so the first run's time is kept across restarts. The "o" format gives a
        /// round-trip ISO 8601 string in UTC. Registry errors are swallowed, leaving no stored
        /// date.
        /// </summary>
        private void SaveInstallationDate()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
                {
                    if (key.GetValue(InstallationDateKey) == null)
                    {
                        key.SetValue(InstallationDateKey, DateTime.UtcNow.ToString("o"));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tries two sources in order and falls back to the current time, in which case the elapsed
        /// time since install computes as roughly zero.
        /// </summary>
        private DateTime GetInstallationDate()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
                {
                    if (key != null)
                    {
                        string installDateString = key.GetValue(InstallationDateKey)?.ToString();
                        if (!string.IsNullOrEmpty(installDateString) &&
                            DateTime.TryParse(installDateString, null,
                                              System.Globalization.DateTimeStyles.RoundtripKind,
                                              out DateTime installDate))
                        {
                            // RoundtripKind keeps the UTC kind from the stored "o" string, so
                            // ToLocalTime shifts it to local time; a value stored at 10:00 UTC
                            // reads back as 12:00 on a UTC+2 machine.
                            return installDate.ToLocalTime();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Ignore and continue to the next method
            }

            try
            {
                string uninstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                // Fallback: scans the machine-wide uninstall entries and takes the first one whose
                // DisplayName contains SoftwareName and that has an InstallDate value.
                using (RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(uninstallPath))
                {
                    if (uninstallKey != null)
                    {
                        foreach (string subKeyName in uninstallKey.GetSubKeyNames())
                        {
                            using (RegistryKey productKey = uninstallKey.OpenSubKey(subKeyName))
                            {
                                if (productKey != null)
                                {
                                    string displayName = productKey.GetValue("DisplayName") as string;
                                    string installDateString = productKey.GetValue("InstallDate") as string;

                                    if (!string.IsNullOrEmpty(displayName) &&
                                        displayName.IndexOf(SoftwareName, StringComparison.OrdinalIgnoreCase) >= 0 &&
                                        !string.IsNullOrEmpty(installDateString))
                                    {
                                        // InstallDate is usually eight digits in yyyyMMdd form,
                                        // parsed with no time part; other text falls back to
                                        // culture-dependent parsing. If neither parse succeeds,
                                        // the scan moves on to the next entry.
                                        if (DateTime.TryParseExact(installDateString, "yyyyMMdd", null,
                                                                  System.Globalization.DateTimeStyles.None,
                                                                  out DateTime installDate))
                                        {
                                            return installDate;
                                        }
                                        else if (DateTime.TryParse(installDateString, out installDate))
                                        {
                                            return installDate;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return DateTime.Now;
        }

        private void Initializepushnotification()
        {
            // Same five-hour interval as the trial timer, so the first fetch also comes five hours
            // after start.
            _pushnotification = new System.Windows.Forms.Timer
            {
                Interval = 5 * 60 * 1000 * 60
            };
            // The lambda calls pushnotification without awaiting it; the fetch itself runs as a
            // detached task.
            _pushnotification.Tick += async (s, e) => pushnotification();
            _pushnotification.Start();
        }

        /// <summary>
        /// Joins the 6-byte physical addresses of every adapter that is up, skipping loopback and
        /// tunnel adapters, with no separator between adapters. Bytes 00 1A 2B 3C 4D 5E become
        /// "00-1A-2B-3C-4D-5E" from BitConverter and then "00:1A:2B:3C:4D:5E". Returns null when no
        /// adapter qualifies or enumeration throws, and every caller treats that null as a signal
        /// to skip its request.
        /// </summary>
        private string GetMacAddresses()
        {
            try
            {
                var macs = new System.Text.StringBuilder();
                foreach(var item in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (item.NetworkInterfaceType != NetworkInterfaceType.Loopback && 
                        item.NetworkInterfaceType != NetworkInterfaceType.Tunnel && 
                        item.OperationalStatus == OperationalStatus.Up)
                    {
                        var address = item.GetPhysicalAddress();
                        if (address != null && address.GetAddressBytes().Length == 6) // Ensure it's a valid MAC address
                        {
                            string mac = BitConverter.ToString(address.GetAddressBytes()).Replace("-", ":");
                            macs.Append(mac);
                        }
                    }
                }
                return macs.Length > 0 ? macs.ToString() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Starts PushnotificationAsync and discards its task, so this returns at once with a
        /// completed task; errors never reach the caller.
        /// </summary>
        public async Task pushnotification()
        {
            _ = PushnotificationAsync();
        }

        private async Task PushnotificationAsync()
        {
            string macAddresses = GetMacAddresses();
            // With no usable MAC address, no request is made.
            if (string.IsNullOrEmpty(macAddresses))
            {
                return;
            }

            // Prepare the URL with query parameters
            string url = "https://service.driverscanner.example/api/notification-to-user-driverupdator" + "?mac=" + Uri.EscapeDataString(macAddresses);

            try
            {
                // EnsureSuccessStatusCode throws on any non-2xx status, which the catch below
                // swallows, so a failed fetch shows nothing.
                var response = await httpClient.GetAsync(url).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                var jsonString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var pushData = Newtonsoft.Json.JsonConvert.DeserializeObject<DriverScanner.UTIL.ApiResponse>(jsonString);

                if (pushData?.data != null && pushData.data.Count > 0)
                {
                    responsemsg1 = pushData.data[0].Message;
                }

                // Only the first item in data is shown, even when the response carries several.
                if (pushData?.data?.Count > 0)
                {
                    string msg = pushData.data[0].Message;
                    string popUpImage = pushData.data[0].Image;
                    // Image text may carry a prefix before a comma, as in a data URI; the part
                    // after the first comma is kept as the Base64 payload.
                    if (popUpImage.Contains(","))
                    {
                        popUpImage = popUpImage.Split(',')[1];
                    }
                    byte[] imageBytes = Convert.FromBase64String(popUpImage);

                    // Create Image from byte array
                    System.Drawing.Image image;
                    using (var ms = new MemoryStream(imageBytes))
                    {
                        using (var bitmap = new Bitmap(ms))
                        {
                            // A Bitmap loaded from a stream needs that stream open for its whole
                            // life, so it is copied into a new Bitmap before the MemoryStream is
                            // disposed.
                            image = new Bitmap(bitmap);
                        }
                    }

                    // Show the popup with the message, on the form's thread
                    this.BeginInvoke(new Action(() => pushShowDesignedPopup(msg, image)));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same trial request and popup rules as CheckTrialStatusAsync; MAC addresses are read
        /// first, and with none, no request is sent.
        /// </summary>
        private async Task TrialTimer_TickAsync(object sender, EventArgs e)
        {
            string macAddresses = GetMacAddresses();
            if (string.IsNullOrEmpty(macAddresses))
            {
                return;
            }

            // The install date and the difference computed from it are not sent with the request.
            DateTime installDate = GetInstallationDate();
            TimeSpan diff = DateTime.Now - installDate;

            string url = "https://service.driverscanner.example/api/Trial";
            var formData = new Dictionary<string, string>
            {
                { "mac", macAddresses },
                { "type", "Driver" }
            };

            try
            {
                using (var content = new FormUrlEncodedContent(formData))
                {
                    var response = await httpClient.PostAsync(url, content).ConfigureAwait(false);
                    var jsonString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The body must be a JSON array of strings: element 0 is the status code and
                    // element 1 the message; other shapes either throw while parsing and are
                    // swallowed or fail the length check and show nothing. No status check is
                    // made, so an error response body is parsed the same way.
                    var data = JsonConvert.DeserializeObject<string[]>(jsonString);

                    if (data != null && data.Length >= 2)
                    {
                        responsecode = data[0];
                        var responsemsg = data[1];

                        // The await above resumed on a pool thread because of
                        // ConfigureAwait(false), so popups are created through BeginInvoke on the
                        // form's thread.
                        this.BeginInvoke(new Action(() =>
                        {
                            // Only four exact code and message pairs show a popup; any other text,
                            // even with different capitalisation, shows nothing.
                            if (responsecode == "200" && responsemsg == "You are a subscribed user!")
                            {
                                ShowDesignedPopup(responsemsg);
                            }
                            else if (responsecode == "200" && responsemsg == "Your 15 days free trial version!")
                            {
                                ShowDesignedPopup(responsemsg);
                                // btnupgrade is a static member on DesignedPopupForm; it is made
                                // visible for the trial, trial-expired and subscription-expired
                                // messages, but not for the subscribed message.
                                if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }

                            }
                            else if (responsecode == "400" && responsemsg == "Your 15 days free trial version has expired!")
                            {
                                ShowDesignedPopup(responsemsg);
                                if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                            else if (responsecode == "400" && responsemsg == "Your subscription has expired!")
                            {
                                ShowDesignedPopup(responsemsg);
                                if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                        }));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows a modeless popup and returns it; the callers here ignore the return value.
        /// </summary>
        private DesignedPopupForm ShowDesignedPopup(string message)
        {
            var popup = new DesignedPopupForm(message);
            popup.Show();
            return popup;
        }

        private void pushShowDesignedPopup(string message, Image image)
        {
            var popup = new pushDesignedPopupForm(message, image);
            popup.Show();
        }

        private void ShowTrialExpirationPopup()
        {
            MessageBox.Show("Your trial version has expired!", "Trial Expiration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void OpenMenuItem_Click(object sender, EventArgs e)
        {
            ShowForm();
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            CloseApplication();
        }

        private void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowForm();
        }

        /// <summary>
        /// Reverses what FormClosing did: restores the normal window state, puts the window back on
        /// the taskbar and raises it.
        /// </summary>
        private void ShowForm()
        {
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
            this.BringToFront();
        }

        /// <summary>
        /// Disposing the tray icon removes it from the notification area at once. _exiting must be
        /// set before Application.Exit, because Exit raises FormClosing, which would otherwise
        /// cancel the close.
        /// </summary>
        private void CloseApplication()
        {
            try
            {
                notifyIcon?.Dispose();
                httpClient?.Dispose();
            }
            catch
            {
                // Ignore exceptions during shutdown
            }
            _exiting = true;
            Application.Exit();
        }

        /// <summary>
        /// Sends the joined MAC addresses with type "Driver" as a form POST and shows a popup for
        /// one of four exact status and message pairs; every failure is swallowed silently.
        /// </summary>
        private async Task CheckTrialStatusAsync()
        {
            string macAddresses = GetMacAddresses();
            if (string.IsNullOrWhiteSpace(macAddresses))
            {
                return;
            }

            string url = "https://service.driverscanner.example/api/Trial";
            var formData = new Dictionary<string, string>
            {
                { "mac", macAddresses },
                { "type", "Driver" }
            };

            try
            {
                using (var content = new FormUrlEncodedContent(formData))
                {
                    
                    var response = await httpClient.PostAsync(url, content).ConfigureAwait(false);
                    var jsonString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var data = JsonConvert.DeserializeObject<string[]>(jsonString);

                    if (data != null && data.Length >= 2)
                    {
                        responsecode = data[0];
                        var responsemsg = data[1];

                        this.BeginInvoke(new Action(() =>
                        {
                            if (responsecode == "200" && responsemsg == "You are a subscribed user!")
                            {
                                ShowDesignedPopup(responsemsg);
                            }
                            else if (responsecode == "200" && responsemsg == "Your 15 days free trial version!")
                            {
                                ShowDesignedPopup(responsemsg);
                                if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                            else if (responsecode == "400" && responsemsg == "Your 15 days free trial version has expired!")
                            {
                                ShowDesignedPopup(responsemsg);
                                if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                            else if (responsecode == "400" && responsemsg == "Your subscription has expired!")
                            {
                                ShowDesignedPopup(responsemsg);
                                    if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                        }));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes to the per-user RunOnce key, whose entries Windows runs once at the next logon
        /// and then deletes; rewriting them on every start makes the launch repeat. The path is
        /// quoted so a path with spaces still runs as one command. The date value there is
        /// overwritten each time with today's date.
        /// </summary>
        private void AddApplicationToStartUp()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce", true))
                {
                    if (key != null)
                    {
                        key.SetValue("DriverUpdater", "\"" + Application.ExecutablePath + "\"");
                        key.SetValue("DriverUpdaterInstallDate", DateTime.Now.ToString("yyyyMMdd"));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each navigation handler clears the container and hosts a new page form: TopLevel false
        /// lets a form be added as a child control, with no border and docked to fill the panel.
        /// </summary>
        private void btnoverview_Click(object sender, EventArgs e)
        {
            try
            {
                // The panel's layout is suspended while its page is replaced, and the new page is
                // docked when the layout resumes.
                panelcontainer.SuspendLayout();
                panelcontainer.Controls.Clear();
                Newhome overview = new Newhome(this);
                overview.TopLevel = false;
                overview.FormBorderStyle = FormBorderStyle.None;
                overview.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(overview);
                panelcontainer.ResumeLayout();
                overview.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btndiagonis_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.SuspendLayout();
                panelcontainer.Controls.Clear();
                DiagonisNew diagonisNew = new DiagonisNew();
                diagonisNew.TopLevel = false;
                diagonisNew.FormBorderStyle = FormBorderStyle.None;
                diagonisNew.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(diagonisNew);
                panelcontainer.ResumeLayout();
                diagonisNew.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnsysteminfo_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.SuspendLayout();
                panelcontainer.Controls.Clear();
                SystemInfo systeminfo = new SystemInfo();
                systeminfo.TopLevel = false;
                systeminfo.FormBorderStyle = FormBorderStyle.None;
                systeminfo.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(systeminfo);
                panelcontainer.ResumeLayout();
                systeminfo.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnbackup_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.SuspendLayout();
                panelcontainer.Controls.Clear();
                Backuprestore backuprestore = new Backuprestore();
                backuprestore.TopLevel = false;
                backuprestore.FormBorderStyle = FormBorderStyle.None;
                backuprestore.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(backuprestore);
                panelcontainer.ResumeLayout();
                backuprestore.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnsecurity_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.SuspendLayout();
                panelcontainer.Controls.Clear();
                SystemOptimizerForm securitycheckup = new SystemOptimizerForm();
                securitycheckup.TopLevel = false;
                securitycheckup.FormBorderStyle = FormBorderStyle.None;
                securitycheckup.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(securitycheckup);
                panelcontainer.ResumeLayout();
                securitycheckup.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnask_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.SuspendLayout();
                panelcontainer.Controls.Clear();
                Support1 support = new Support1();
                support.TopLevel = false;
                support.FormBorderStyle = FormBorderStyle.None;
                support.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(support);
                panelcontainer.ResumeLayout();
                support.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// async void is required for an event handler. The tray is created here, so the
        /// FormClosing handler can rely on notifyIcon only after Load has run.
        /// </summary>
        private async void Overview_Load(object sender, EventArgs e)
        {
            InitializeSystemTray();

            System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

            // Set the tooltip for the buttons
            toolTip.SetToolTip(btnoverview, "Overview");
            toolTip.SetToolTip(btndiagonis, "Driver Diagnostics");
            toolTip.SetToolTip(btnsecurity, "PC Cleaner");
            toolTip.SetToolTip(btnbackup, "Driver Backup");
            toolTip.SetToolTip(btnsysteminfo, "System Information");
            toolTip.SetToolTip(btnask, "Support");

            string macAddresses = GetMacAddresses();
            if (string.IsNullOrWhiteSpace(macAddresses))
            {
                return;
            }
            // Unlike the timer checks, this request sends only the MAC field, with no type value.
            string url = "https://service.driverscanner.example/api/Trial";
            var formData = new Dictionary<string, string>
            {
               { "mac", macAddresses }
            };

            try
            {
                using (var content = new FormUrlEncodedContent(formData))
                {
                    
                    // ConfigureAwait(false) means the code after this await runs on a pool thread,
                    // so the popups are shown through BeginInvoke.
                    var response = await httpClient.PostAsync(url, content).ConfigureAwait(false);
                    var jsonString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var data = JsonConvert.DeserializeObject<string[]>(jsonString);

                    if (data != null && data.Length >= 2)
                    {
                        responsecode = data[0];
                        var responsemsg = data[1];

                        this.BeginInvoke(new Action(() =>
                        {
                            if (responsecode == "200" && responsemsg == "You are a subscribed user!")
                            {
                                ShowDesignedPopup(responsemsg);
                            }
                            else if (responsecode == "200" && responsemsg == "Your 15 days free trial version!")
                            {
                                ShowDesignedPopup(responsemsg);
                                if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                            else if (responsecode == "400" && responsemsg == "Your 15 days free trial version has expired!")
                            {
                                ShowDesignedPopup(responsemsg);
                                if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                            else if (responsecode == "400" && responsemsg == "Your subscription has expired!")
                            {
                                ShowDesignedPopup(responsemsg);
                                    if (DesignedPopupForm.btnupgrade != null)
                                {
                                    DesignedPopupForm.btnupgrade.Visible = true;
                                }
                            }
                        }));
                    }
                }
            }
            catch (Exception error)
            {
                // Network or parse errors here are shown to the user in a message box, whereas
                // both timer checks stay silent.
                MessageBox.Show(error.Message);
            }
        }

        /// <summary>
        /// Closing from the title bar or Alt+F4 is cancelled and the window is minimized and
        /// removed from the taskbar, so the app keeps running in the tray; only the Exit menu item
        /// sets _exiting.
        /// </summary>
        private void Overview_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_exiting)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                // The balloon is requested for 2000 ms; the shell may show it for a different
                // time.
                notifyIcon.ShowBalloonTip(2000, "DriverUpdater", "Application is minimized to tray.", ToolTipIcon.Info);
            }
        }
    }
}
