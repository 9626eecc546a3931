/*
 * Runs the main window of a driver tool: a left menu of flat buttons swaps a borderless child form
 * into panelcontainer, and a header button opens a purchase page in the browser. Helpers store an
 * installation date and a run-once entry under the current user's registry hive. A tray icon
 * brings the window back, because closing only hides it. A minute timer posts the machine's MAC
 * addresses to a trial endpoint and opens popups chosen by the code the server returns.
 * CloseApplication disposes notifyIcon, so InitializeSystemTray must have run before it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DriverScanner
{
    public class MainForm : Form
    {
        /// <summary>
        /// Created in InitializeSystemTray and disposed in CloseApplication; its Open item and
        /// double-click both lead to ShowForm.
        /// </summary>
        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so TrialTimer_Tick can create popup
        /// forms and show message boxes directly.
        /// </summary>
        private System.Windows.Forms.Timer trialTimer;
        /// <summary>
        /// Relative to HKEY_CURRENT_USER; SaveInstallationDate and GetInstallationDate both use it
        /// with InstallationDateKey.
        /// </summary>
        private const string RegistryKeyPath = @"SOFTWARE\MyApp";
        private const string InstallationDateKey = "InstallationDate";

        private IContainer components;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Panel panel1;
        private Panel panel2;
        private Button btnactivate;
        private Button btnpurchase;
        public Panel panelcontainer;
        private Panel panel3;
        private Label label1;
        private Label lblcall;
        /// <summary>
        /// Read only by IsTrialExpired; it starts empty, so that check returns false until the
        /// field holds "400".
        /// </summary>
        string responsecode = string.Empty;
        /// <summary>
        /// InitializeComponent must run first, since the image steps below assign to panels and
        /// buttons it creates.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Each image path swaps the executable's file name for a subpath, e.g.
            // C:\App\DriverScanner.exe becomes C:\App\Image\Menu.png; the two Replace calls cover
            // both casings of the name, and any other file name leaves the path unchanged.
            Image menuImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\Menu.png").Replace("DriverScanner.EXE", "Image\\Menu.png"));
            // Every image is first redrawn at the full form size, then stretched again to fit its
            // control; the image read from the file is released once redrawn.
            using (Image original = menuImage) menuImage = ResizeImage(original, this.Width, this.Height);
            panel1.BackgroundImage = menuImage;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;


            Image headerImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\header.png").Replace("DriverScanner.EXE", "Image\\header.png"));
            using (Image original = headerImage) headerImage = ResizeImage(original, this.Width, this.Height);
            panel2.BackgroundImage = headerImage;
            panel2.BackgroundImageLayout = ImageLayout.Stretch;

            Image activateImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\activate.png").Replace("DriverScanner.EXE", "Image\\activate.png"));
            using (Image original = activateImage) activateImage = ResizeImage(original, this.Width, this.Height);
            btnactivate.BackgroundImage = activateImage;
            btnactivate.BackgroundImageLayout = ImageLayout.Stretch;

            Image logoImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\ixrora.png").Replace("DriverScanner.EXE", "Image\\ixrora.png"));
            using (Image original = logoImage) logoImage = ResizeImage(original, this.Width, this.Height);

            panel3.BackgroundImage = logoImage;
            panel3.BackgroundImageLayout = ImageLayout.Stretch;

            Image callImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\call.png").Replace("DriverScanner.EXE", "Image\\call.png"));
            using (Image original = callImage) callImage = ResizeImage(original, this.Width, this.Height);
            lblcall.BackgroundImage = callImage;
            lblcall.BackgroundImageLayout = ImageLayout.Stretch;

            // The phone label and its icon start hidden, so the header shows only the logo and the
            // purchase button.
            lblcall.Visible = false;
            label1.Visible = false;

        }
        /// <summary>
        /// Opens the current user's RunOnce key for writing and stores this executable's path
        /// there; Windows runs RunOnce entries at the next logon and then removes them.
        /// </summary>
        private void AddApplicationToStartUp()
        {
            Microsoft.Win32.RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce", true);
            key.SetValue("AdvanceDriverUpdater", Application.ExecutablePath);

        }
        /// <summary>
        /// Draws the whole source image stretched onto a new bitmap of exactly width by height,
        /// ignoring aspect ratio. The caller owns the returned bitmap, and the source is left for
        /// the caller to dispose.
        /// </summary>
        Image ResizeImage(Image image, int width, int height)
        {
            var resizedImage = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(resizedImage))
            {
                graphics.DrawImage(image, 0, 0, width, height);
            }
            return resizedImage;
        }

        /// <summary>
        /// Shows Newhome as soon as the form loads, the same page button1 opens; Newhome alone is
        /// handed this form.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Controls.Clear only detaches the previous child form; it does not dispose it.
                panelcontainer.Controls.Clear();
                // TopLevel must be false before a Form can be added to another control's Controls,
                // and Dock Fill sizes it to the container.
                var form = new Newhome(this) { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                panelcontainer.Controls.Add(form);
                // Child forms start hidden, so Show is needed even after adding it to the panel.
                form.Show();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.Controls.Clear();
                var form = new Newhome(this) { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                panelcontainer.Controls.Add(form);
                form.Show();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// When disposing is true, the components container is released first, then the base class
        /// disposes the form and its controls.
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
        /// Builds the fixed layout. The menu buttons are flat, borderless and transparent, so the
        /// art stretched over panel1 is what the user sees. Layout is suspended while properties
        /// are set and resumed once at the end. AutoScaleMode.Font with 11x24 dimensions rescales
        /// everything when the system font size differs.
        /// </summary>
        private void InitializeComponent()
        {
           
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            button4 = new Button();
            button5 = new Button();
            panel1 = new Panel();
            btnactivate = new Button();
            panel2 = new Panel();
            label1 = new Label();
            lblcall = new Label();
            panel3 = new Panel();
            btnpurchase = new Button();
            panelcontainer = new Panel();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // button1
            // 
            button1.BackColor = Color.Transparent;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Location = new Point(18, 60);
            button1.Name = "button1";
            button1.Size = new Size(205, 51);
            button1.TabIndex = 0;
            button1.UseVisualStyleBackColor = false;
            button1.Click += button1_Click;
            // 
            // button2
            // 
            button2.BackColor = Color.Transparent;
            button2.FlatAppearance.BorderSize = 0;
            button2.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button2.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Location = new Point(18, 142);
            button2.Name = "button2";
            button2.Size = new Size(205, 52);
            button2.TabIndex = 1;
            button2.UseVisualStyleBackColor = false;
            button2.Click += button2_Click;
            // 
            // button3
            // 
            button3.BackColor = Color.Transparent;
            button3.FlatAppearance.BorderSize = 0;
            button3.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button3.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button3.FlatStyle = FlatStyle.Flat;
            button3.Location = new Point(18, 227);
            button3.Name = "button3";
            button3.Size = new Size(205, 48);
            button3.TabIndex = 2;
            button3.UseVisualStyleBackColor = false;
            button3.Click += button3_Click;
            // 
            // button4
            // 
            button4.BackColor = Color.Transparent;
            button4.FlatAppearance.BorderSize = 0;
            button4.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button4.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button4.FlatStyle = FlatStyle.Flat;
            button4.Location = new Point(18, 307);
            button4.Name = "button4";
            button4.Size = new Size(205, 53);
            button4.TabIndex = 3;
            button4.UseVisualStyleBackColor = false;
            button4.Click += button4_Click;
            // 
            // button5
            // 
            button5.BackColor = Color.Transparent;
            button5.FlatAppearance.BorderSize = 0;
            button5.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button5.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button5.FlatStyle = FlatStyle.Flat;
            button5.Location = new Point(18, 393);
            button5.Name = "button5";
            button5.Size = new Size(205, 51);
            button5.TabIndex = 4;
            button5.UseVisualStyleBackColor = false;
            button5.Click += button5_Click;
            // 
            // panel1
            // 
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(btnactivate);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(button5);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button4);
            panel1.Controls.Add(button3);
            panel1.Location = new Point(3, 114);
            panel1.Name = "panel1";
            panel1.Size = new Size(243, 544);
            panel1.TabIndex = 5;
            // 
            // btnactivate
            // 
            btnactivate.BackgroundImageLayout = ImageLayout.None;
            btnactivate.FlatAppearance.BorderSize = 0;
            btnactivate.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnactivate.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnactivate.FlatStyle = FlatStyle.Flat;
            btnactivate.Location = new Point(7, 482);
            btnactivate.Name = "btnactivate";
            btnactivate.Size = new Size(230, 48);

            btnactivate.TabIndex = 5;
            btnactivate.UseVisualStyleBackColor = true;
            btnactivate.Click += btnactivate_Click;
            // 
            // panel2
            // 
            panel2.BackgroundImageLayout = ImageLayout.None;
            panel2.Controls.Add(label1);
            panel2.Controls.Add(lblcall);
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(btnpurchase);
            panel2.Location = new Point(3, 5);
            panel2.Name = "panel2";
            panel2.Size = new Size(1369, 107);
            panel2.TabIndex = 6;
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.FlatStyle = FlatStyle.Flat;
            label1.Font = new Font("Palatino Linotype", 12F, FontStyle.Bold, GraphicsUnit.Point);
            label1.ForeColor = Color.White;
            label1.Location = new Point(1047, 39);
            label1.Name = "label1";
            label1.Size = new Size(249, 31);
            label1.TabIndex = 9;
            label1.Text = "+1(555)-010-0199";
            // 
            // lblcall
            // 
            lblcall.BackColor = Color.Transparent;
            lblcall.FlatStyle = FlatStyle.Flat;
            lblcall.Location = new Point(1003, 39);
            lblcall.Name = "lblcall";
            lblcall.Size = new Size(38, 31);
            lblcall.TabIndex = 8;
            // 
            // panel3
            // 
            panel3.BackgroundImageLayout = ImageLayout.None;
            panel3.Location = new Point(250, 7);
            panel3.Name = "panel3";
            panel3.Size = new Size(156, 96);
            panel3.TabIndex = 7;
            // 
            // btnpurchase
            // 
            btnpurchase.BackColor = Color.Transparent;
            btnpurchase.BackgroundImageLayout = ImageLayout.None;
            btnpurchase.FlatAppearance.BorderSize = 0;
            btnpurchase.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnpurchase.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnpurchase.FlatStyle = FlatStyle.Flat;
            btnpurchase.Location = new Point(716, 31);
            btnpurchase.Name = "btnpurchase";
            btnpurchase.Size = new Size(240, 48);
            btnpurchase.TabIndex = 6;
            btnpurchase.UseVisualStyleBackColor = false;
            btnpurchase.Click += btnpurchase_Click;
            // 
            // panelcontainer
            // 
            panelcontainer.BorderStyle = BorderStyle.FixedSingle;
            panelcontainer.Location = new Point(246, 114);
            panelcontainer.Name = "panelcontainer";
            panelcontainer.Size = new Size(1126, 747);
            panelcontainer.TabIndex = 7;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(11F, 24F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.ControlLightLight;
            ClientSize = new Size(1378, 864);
            Controls.Add(panelcontainer);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new Font("Palatino Linotype", 9F, FontStyle.Regular, GraphicsUnit.Point);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Each menu handler follows the same pattern: detach the current child form, then host a
        /// new borderless one in panelcontainer; any exception is shown as a message box.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.Controls.Clear();
                var form = new DiagonisNew() { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                panelcontainer.Controls.Add(form);
                form.Show();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// button3 and button4 both open a new Backuprestore page.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.Controls.Clear();
                var form = new Backuprestore() { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                panelcontainer.Controls.Add(form);
                form.Show();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.Controls.Clear();
                var form = new Backuprestore() { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                panelcontainer.Controls.Add(form);
                form.Show();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.Controls.Clear();
                var form = new Support1() { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                panelcontainer.Controls.Add(form);
                form.Show();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private void btnactivate_Click(object sender, EventArgs e)
        {
            try
            {
                panelcontainer.Controls.Clear();
                var form = new activate() { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
                panelcontainer.Controls.Add(form);
                form.Show();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private void btnpurchase_Click(object sender, EventArgs e)
        {
            try
            {
                // UseShellExecute must be true for a URL to open in the default browser; without
                // it, Process.Start treats the string as a file to execute.
                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    FileName = "https://purchase.example/",
                    UseShellExecute = true
                };

                Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening website: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// CreateSubKey opens the key or creates it. The value is written only when absent, so the
        /// first recorded date is kept on later calls. The date text uses the current culture's
        /// format.
        /// </summary>
        private void SaveInstallationDate()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
            {
                if (key.GetValue(InstallationDateKey) == null)
                {
                    key.SetValue(InstallationDateKey, DateTime.Now.ToString());
                }
            }
        }
        /// <summary>
        /// The icon path uses the same executable-name replacement as the constructor images.
        /// Setting Visible last makes the icon appear only once its menu and handlers are attached.
        /// </summary>
        private void InitializeSystemTray()
        {
            notifyIcon = new NotifyIcon
            {
                Icon = new Icon(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\ixrora.ico").Replace("DriverScanner.EXE", "Image\\ixrora.ico")),
                Text = "Advancedriverupdator"
            };
            contextMenuStrip = new ContextMenuStrip();
            var openMenuItem = new ToolStripMenuItem("Open");
            var exitMenuItem = new ToolStripMenuItem("Exit");

            openMenuItem.Click += OpenMenuItem_Click;
            exitMenuItem.Click += ExitMenuItem_Click;

            contextMenuStrip.Items.Add(openMenuItem);
            contextMenuStrip.Items.Add(exitMenuItem);

            notifyIcon.ContextMenuStrip = contextMenuStrip;
            notifyIcon.DoubleClick += NotifyIcon_DoubleClick;

            notifyIcon.Visible = true;
        }
        /// <summary>
        /// A missing key or value yields the current time, so an unrecorded installation counts as
        /// made just now. DateTime.Parse uses the current culture, matching the format
        /// SaveInstallationDate wrote under that same culture.
        /// </summary>
        private DateTime GetInstallationDate()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                if (key != null && key.GetValue(InstallationDateKey) != null)
                {
                    return DateTime.Parse(key.GetValue(InstallationDateKey).ToString());
                }
                else
                {
                    return DateTime.Now;
                }
            }
        }
        /// <summary>
        /// The first Tick comes one full minute after Start, not immediately, and ticks repeat
        /// every minute until the timer stops.
        /// </summary>
        private void InitializeTrialTimer()
        {
            trialTimer = new System.Windows.Forms.Timer
            {
                Interval = 60000 // 1 minute
            };
            trialTimer.Tick += TrialTimer_Tick;
            trialTimer.Start();
        }
        /// <summary>
        /// Collects the hardware address of every interface that is up and is neither loopback nor
        /// tunnel, one per line. Bytes 0A-1B-2C-3D-4E-5F become "0A:1B:2C:3D:4E:5F" followed by a
        /// newline. When no interface qualifies, the result is an empty string.
        /// </summary>
        private string GetMacAddresses()
        {

            string macAddresses = "";
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Get only Ethernet and Wi-Fi interfaces
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback ||
                    networkInterface.NetworkInterfaceType == NetworkInterfaceType.Tunnel ||
                    networkInterface.OperationalStatus != OperationalStatus.Up)
                {
                    continue; // Skip loopback and down interfaces
                }
                if (networkInterface != null && networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    string macAddress = BitConverter.ToString(networkInterface.GetPhysicalAddress().GetAddressBytes()).Replace("-", ":");
                    macAddresses += macAddress + Environment.NewLine; // Append MAC address with new line
                }
            }
            return macAddresses;

        }

        /// <summary>
        /// Posts the address list as form field "mac" and expects a JSON array of strings: element
        /// 0 is a code and element 1 a message. Code "200" leads to a second post to the
        /// notification endpoint, whose own code picks the popup and whether the upgrade button
        /// shows. Codes "400", "401", "404" and "300" show the first message. Because the timer
        /// repeats, a popup can open every minute.
        /// </summary>
        private void TrialTimer_Tick(object sender, EventArgs e)
        {
            string macAddress = GetMacAddresses();
            string url = "https://licensing.example/api/Trial";
            
            if (macAddress != null)
            {
                using (HttpClient client = new HttpClient())
                {
                    var postData = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "mac", macAddress }
            });
                    try
                    {
                        // Reading .Result blocks the UI thread until the server answers, so the
                        // window does not respond during the request.
                        HttpResponseMessage response = client.PostAsync(url, postData).Result;

                        string jsonResult = response.Content.ReadAsStringAsync().Result;
                        // A reply such as ["401","text"] fills both variables. A reply with fewer
                        // than two elements, invalid JSON or a network error throws, and the catch
                        // below shows the connection message instead.
                        string[] responses = JsonConvert.DeserializeObject<string[]>(jsonResult);
                        string FinalResult = responses[0].ToString();
                        string FinalMessage = responses[1].ToString();

                        // This branch nests a second request, so both endpoints must answer for
                        // any popup to appear on a "200".
                        if (FinalResult == "200")
                        {
                            string url1 = "https://licensing.example/api/notification";
                            

                            using (HttpClient client1 = new HttpClient())
                            {

                                var postData1 = new FormUrlEncodedContent(new Dictionary<string, string>
                        {
                            { "mac", macAddress }
                        });

                                try
                                {
                                    HttpResponseMessage response1 = client.PostAsync(url1, postData1).Result;
                                    string jsonResult1 = response1.Content.ReadAsStringAsync().Result;
                                    string[] responses1 = JsonConvert.DeserializeObject<string[]>(jsonResult1);
                                    string FinalResult1 = responses1[0].ToString();
                                    string FinalMessage1 = responses1[1].ToString();

                                    if (FinalResult1 == "200")
                                    {
                                        ShowDesignedPopup(FinalMessage1);
                                        // btnupgrade is reached through the DesignedPopupForm type
                                        // itself, not through the instance ShowDesignedPopup
                                        // created, so this setting is made after that popup is
                                        // shown.
                                        DesignedPopupForm.btnupgrade.Visible = false;
                                    }
                                    if (FinalResult1 == "300")
                                    {
                                        ShowDesignedPopup(FinalMessage1);
                                        DesignedPopupForm.btnupgrade.Visible = true;
                                    }
                                    if (FinalResult1 == "400")
                                    {
                                        // In this branch the text comes from the first reply,
                                        // which needs at least four elements; elements 1, 2 and 3
                                        // are joined with newlines into one popup message.
                                        string main = responses[2].ToString();
                                        string str2 = responses[3].ToString();
                                        FinalMessage = FinalMessage + Environment.NewLine + main + Environment.NewLine + str2;
                                        ShowDesignedPopup(FinalMessage);
                                        DesignedPopupForm.btnupgrade.Visible = true;
                                    }

                                }
                                catch (Exception fw)
                                {
                                    MessageBox.Show("Please connect to internet !!!", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                                }
                            }

                        }
                        // These checks are separate ifs rather than else-ifs; because the codes
                        // differ, at most one of them matches a given reply.
                        if (FinalResult == "400")
                        {
                            ShowDesignedPopup(FinalMessage);
                            DesignedPopupForm.btnupgrade.Visible = true;
                        }
                        if (FinalResult == "401")
                        {
                            ShowDesignedPopup(FinalMessage);
                        }
                        if (FinalResult == "404")
                        {
                            ShowDesignedPopup(FinalMessage);
                        }
                        if (FinalResult == "300")
                        {
                            ShowDesignedPopup(FinalMessage);
                        }


                    }
                    catch (Exception fwq)
                    {
                        MessageBox.Show("Please connect to internet !!!", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                    }

                }
            }
            else

            {
                MessageBox.Show("Unable to retrieve MAC address.");
            }
        }

        /// <summary>
        /// Returns true only when responsecode equals "400"; every other value, including the
        /// initial empty string, gives false.
        /// </summary>
        private bool IsTrialExpired()
        {
            if (responsecode.ToString() == "400")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Show is non-modal, so the timer keeps ticking while the popup is open, and each call
        /// opens a new window.
        /// </summary>
        private void ShowDesignedPopup(string message)
        {
            DesignedPopupForm popupForm = new DesignedPopupForm(message);
            popupForm.Show();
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
        /// Undoes what MainForm_FormClosing does, restoring the window and its taskbar button.
        /// </summary>
        private void ShowForm()
        {
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// Disposing the tray icon first removes it from the notification area. Application.Exit
        /// then raises FormClosing with ApplicationExitCall, which the handler lets through.
        /// </summary>
        private void CloseApplication()
        {
            notifyIcon.Dispose();
            Application.Exit();
        }

        /// <summary>
        /// The title bar close button and Alt+F4 both end up here with a reason other than
        /// ApplicationExitCall.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit, called by CloseApplication, really closes the window.
            if (e.CloseReason == CloseReason.ApplicationExitCall)
            {
                return;
            }
            // Cancel the close event and minimize to system tray
            e.Cancel = true;
            // Any other close is cancelled. The window is only hidden to the tray and stays alive
            // for the timer; ShowForm brings it back.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
        }

    }
}
