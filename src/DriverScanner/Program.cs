/*
 * Starts a Windows Forms app: Main sets the process-wide TLS protocols, then blocks in the message
 * loop of an Overview form. Program also declares user32 display-mode calls, and
 * SetScreenResolution chains them: it reads the current mode, edits width and height, then writes
 * it back. Register is a form that checks the entered contact details and key in a fixed order. It
 * posts them, with the MAC addresses of active adapters, to a web API as form fields. It then
 * reacts to the status code in the JSON array the API returns.
 */
namespace DriverScanner
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;

    internal static class Program
    {
        /// <summary>
        /// Without a CharSet, the declarations bind to the ANSI entry points, which matches the
        /// ANSI default the DEVMODE strings marshal with.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ChangeDisplaySettingsEx(
            string lpszDeviceName,
            ref DEVMODE lpDevMode,
            nint hwnd,
            uint dwflags,
            nint lParam);

        [DllImport("user32.dll")]
        public static extern bool EnumDisplaySettings(string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // This is set before Application.Run, so the ServicePointManager setting is in place
            // before any form code runs.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            Application.Run(new DriverScanner.Overview());
        }

        private static void SetScreenResolution(int width, int height)
        {
            DEVMODE devMode = default;
            // dmSize must be filled before the enumeration call, because Windows reads it to learn
            // which DEVMODE layout the caller passed.
            devMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));

            // -1 (ENUM_CURRENT_SETTINGS) reads the current mode into devMode.
            if (!EnumDisplaySettings(null, -1, ref devMode))
            {
                Console.WriteLine("Failed to get current screen settings.");
                return;
            }

            // Only width and height are changed, and dmFields marks them (DM_PELSWIDTH |
            // DM_PELSHEIGHT); every other field keeps what the first call left in devMode.
            devMode.dmPelsWidth = (uint)width;
            devMode.dmPelsHeight = (uint)height;
            devMode.dmFields = 0x80000 | 0x100000;

            // 0x1 (CDS_UPDATEREGISTRY) changes the mode and keeps it.
            int result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, 0x1, IntPtr.Zero);


            // Zero is DISP_CHANGE_SUCCESSFUL. Every other value is reported as a failure,
            // including 1, which asks for a restart.
            if (result != 0)
            {

                Console.WriteLine("Failed to set screen resolution.");
            }
            else
            {
                Console.WriteLine($"Screen resolution set to {width} x {height} successfully.");
            }
        }





        /// <summary>
        /// Field order and sizes define the native layout, so reordering, removing or resizing a
        /// field shifts every later field as Windows sees it. The two 32-character strings are
        /// marshalled inline, as fixed-size arrays inside the struct.
        /// </summary>
        public struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public uint dmFields;
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmUnusedPadding;
            public short dmBitsPerPel;
            public uint dmPelsWidth;
            public uint dmPelsHeight;
            public uint dmDisplayFlags;
            public uint dmDisplayFrequency;
        }
    }

    public class Register : Form
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox txtemailid;
        private Label label4;
        private Button button1;
        private TextBox txtreg;
        private Label label5;
        private Panel panel2;
        private Label label7;
        private Button button2;
        private Label label6;
        private Label label9;
        private Label label8;
        private TextBox txtcontact;
        private Label label12;
        private TextBox txtlname;
        private Label label11;
        private TextBox txtfname;
        private Label label10;

        public Register()
        {
            InitializeComponent();
            // Set after InitializeComponent so painting of the built controls is double buffered,
            // which reduces flicker.
            DoubleBuffered = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Open the website using the default browser
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = "https://www.vendor.example",
                    UseShellExecute = true
                };
                // UseShellExecute must be true for a URL as FileName. Otherwise Process.Start
                // tries to launch it as an executable and throws, which the catch turns into a
                // message box.
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening website: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public static bool IsValidEmail(string email)
        {
            string pattern = @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
            return Regex.IsMatch(email, pattern);
        }

        private void button1_Click(object sender, EventArgs e)
        {
           
            // Checks run in a fixed order and stop at the first empty field, so only one message
            // appears per click. An empty email is not caught here; the regex check below rejects
            // it.
            if (txtfname.Text.Trim() == "")

            {
                MessageBox.Show("Please enter first name!!!", "Info", MessageBoxButtons.OK);
                return;
            }
            if (txtlname.Text.Trim() == "")

            {
                MessageBox.Show("Please enter last name!!!", "Info", MessageBoxButtons.OK);
                return;
            }
            if (txtcontact.Text.Trim() == "")

            {
                MessageBox.Show("Please enter contact number!!!", "Info", MessageBoxButtons.OK);
                return;
            }
            if (txtreg.Text.Trim() == "")

            {
                MessageBox.Show("Please enter License key!!!", "Info", MessageBoxButtons.OK);
                return;
            }


if(IsValidEmail(txtemailid.Text.Trim()))
            {
                string macAddress = GetMacAddresses();
                // Send POST request to API
                string apiUrl = "https://vendor.example/api/Check-key";
                if (macAddress != null)
                {
                    // A new client is created and disposed on each click.
                    using (var client = new System.Net.Http.HttpClient())
                    {
                        var values = new System.Collections.Generic.Dictionary<string, string>
{

{ "key", txtreg.Text },
{ "mac", macAddress },
{ "fname", txtfname.Text },
{ "lname", txtlname.Text },
{ "email", txtemailid.Text },
{ "contact", txtcontact.Text },
  };

                        var content = new System.Net.Http.FormUrlEncodedContent(values);

                        try
                        {
                            // Result blocks the UI thread until the server answers. A network
                            // failure surfaces as an AggregateException, which the catch below
                            // handles.
                            var response = client.PostAsync(apiUrl, content).Result;
                            var responseString = response.Content.ReadAsStringAsync().Result;

                            // Expects a JSON array of strings such as ["200","..."]: index 0 is
                            // the status code and index 1 a message. Every exception inside this
                            // try, including an unparsable body or an array shorter than two
                            // elements, leads to the same internet message.
                            string[] dataArray = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(responseString);


                            // Retrieving individual values from the array
                            string statusCode = dataArray[0].ToString();
                            string statusMessage = dataArray[1].ToString();


                            // Check the response based on the status code
                            if (statusCode == "404")
                            {

                                MessageBox.Show("You have entered incorrect license key!!!", "Info", MessageBoxButtons.OK);

                                txtfname.Text = "";
                                txtlname.Text = "";
                                txtemailid.Text = "";
                                txtcontact.Text = "";
                                txtreg.Text = "";


                            }
                            else if (statusCode == "200")
                            {

                                MessageBox.Show("Your Subscription renewed !!!", "Activate", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                                txtfname.Text = "";
                                txtlname.Text = "";
                                txtemailid.Text = "";
                                txtcontact.Text = "";
                                txtreg.Text = "";
                            }
                        }
                        catch (Exception ex)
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
            else {
                MessageBox.Show("Invalid email format !!! Enter valid email");
            }
        }


        /// <summary>
        /// Keeps interfaces that are up and are neither loopback nor tunnel, in the order
        /// GetAllNetworkInterfaces returns them. Each address is written as colon-separated hex and
        /// ends with a newline. For example, bytes 00 1A 2B 3C 4D 5E become "00:1A:2B:3C:4D:5E\r\n"
        /// on Windows. An interface with no physical address adds a bare newline, and the result is
        /// "" when no interface qualifies.
        /// </summary>
        private string GetMacAddresses()
        {
            string macAddresses = "";

            // Retrieve all network interfaces
            System.Net.NetworkInformation.NetworkInterface[] networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

            foreach (System.Net.NetworkInformation.NetworkInterface networkInterface in networkInterfaces)
            {
                // Filter out loopback and tunnel interfaces
                if (networkInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
                    networkInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel &&
                    networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    // Get MAC address bytes
                    byte[] macBytes = networkInterface.GetPhysicalAddress().GetAddressBytes();

                    // Convert MAC address bytes to string format
                    string macAddress = BitConverter.ToString(macBytes).Replace("-", ":");

                    // Append MAC address to the result string
                    macAddresses += macAddress + Environment.NewLine;
                }
            }

            return macAddresses;
        }

        private void Register_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer added components to the container; the
            // controls are disposed through the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two stacked panels: the registration fields and the "Register Now" button in
        /// panel1 at the top, and the purchase prompt and button in panel2 from y=451. It also
        /// wires button1 to button1_Click, button2 to button2_Click and Load to Register_Load.
        /// Layout is suspended until every property is set. Tab order inside panel1 follows
        /// TabIndex rather than screen position: email (4), license key (6), the button (7), then
        /// first name (12), last name (14) and contact (16).
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            txtcontact = new TextBox();
            label12 = new Label();
            txtlname = new TextBox();
            label11 = new Label();
            txtfname = new TextBox();
            label10 = new Label();
            label9 = new Label();
            button1 = new Button();
            txtreg = new TextBox();
            label5 = new Label();
            txtemailid = new TextBox();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            panel2 = new Panel();
            label8 = new Label();
            label7 = new Label();
            button2 = new Button();
            label6 = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(txtcontact);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(txtlname);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(txtfname);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(txtreg);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(txtemailid);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Location = new Point(44, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(839, 438);
            panel1.TabIndex = 0;
            // 
            // txtcontact
            // 
            txtcontact.BorderStyle = BorderStyle.FixedSingle;
            txtcontact.Location = new Point(388, 233);
            txtcontact.Name = "txtcontact";
            txtcontact.Size = new Size(344, 31);
            txtcontact.TabIndex = 16;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.FlatStyle = FlatStyle.Flat;
            label12.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point);
            label12.Location = new Point(156, 234);
            label12.Name = "label12";
            label12.Size = new Size(126, 27);
            label12.TabIndex = 15;
            label12.Text = "Contact No :";
            // 
            // txtlname
            // 
            txtlname.BorderStyle = BorderStyle.FixedSingle;
            txtlname.Location = new Point(388, 193);
            txtlname.Name = "txtlname";
            txtlname.Size = new Size(344, 31);
            txtlname.TabIndex = 14;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.FlatStyle = FlatStyle.Flat;
            label11.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point);
            label11.Location = new Point(156, 194);
            label11.Name = "label11";
            label11.Size = new Size(119, 27);
            label11.TabIndex = 13;
            label11.Text = "Last Name :";
            // 
            // txtfname
            // 
            txtfname.BorderStyle = BorderStyle.FixedSingle;
            txtfname.Location = new Point(388, 155);
            txtfname.Name = "txtfname";
            txtfname.Size = new Size(344, 31);
            txtfname.TabIndex = 12;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.FlatStyle = FlatStyle.Flat;
            label10.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point);
            label10.Location = new Point(156, 156);
            label10.Name = "label10";
            label10.Size = new Size(122, 27);
            label10.TabIndex = 11;
            label10.Text = "First Name :";
            // 
            // label9
            // 
            label9.Image = Properties.Resources._lock;
            label9.Location = new Point(34, 48);
            label9.Name = "label9";
            label9.Size = new Size(96, 91);
            label9.TabIndex = 10;
            // 
            // button1
            // 
            button1.BackColor = Color.FromArgb(32, 104, 150);
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Calibri", 18F, FontStyle.Bold, GraphicsUnit.Point);
            button1.ForeColor = Color.White;
            button1.Location = new Point(286, 368);
            button1.Name = "button1";
            button1.Size = new Size(351, 57);
            button1.TabIndex = 7;
            button1.Text = "Register Now";
            button1.UseVisualStyleBackColor = false;
            button1.Click += button1_Click;
            // 
            // txtreg
            // 
            txtreg.BorderStyle = BorderStyle.FixedSingle;
            txtreg.Location = new Point(388, 316);
            txtreg.Name = "txtreg";
            txtreg.Size = new Size(344, 31);
            txtreg.TabIndex = 6;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.FlatStyle = FlatStyle.Flat;
            label5.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point);
            label5.Location = new Point(156, 329);
            label5.Name = "label5";
            label5.Size = new Size(125, 27);
            label5.TabIndex = 5;
            label5.Text = "License key :";
            // 
            // txtemailid
            // 
            txtemailid.BorderStyle = BorderStyle.FixedSingle;
            txtemailid.Location = new Point(388, 273);
            txtemailid.Name = "txtemailid";
            txtemailid.Size = new Size(344, 31);
            txtemailid.TabIndex = 4;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.FlatStyle = FlatStyle.Flat;
            label4.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point);
            label4.Location = new Point(156, 277);
            label4.Name = "label4";
            label4.Size = new Size(198, 27);
            label4.TabIndex = 3;
            label4.Text = "Your Email Address :";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.FlatStyle = FlatStyle.Flat;
            label3.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point);
            label3.ForeColor = Color.Red;
            label3.Location = new Point(156, 62);
            label3.Name = "label3";
            label3.Size = new Size(269, 27);
            label3.TabIndex = 2;
            label3.Text = "Already have a License key ?";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.FlatStyle = FlatStyle.Flat;
            label2.Font = new Font("Calibri", 11F, FontStyle.Regular, GraphicsUnit.Point);
            label2.Location = new Point(156, 98);
            label2.Name = "label2";
            label2.Size = new Size(576, 54);
            label2.TabIndex = 1;
            label2.Text = "If You have a license key, please enter it in the form below and\r\nClick register now ";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.FlatStyle = FlatStyle.System;
            label1.Font = new Font("Calibri", 14F, FontStyle.Bold, GraphicsUnit.Point);
            label1.Location = new Point(156, 11);
            label1.Name = "label1";
            label1.Size = new Size(544, 70);
            label1.TabIndex = 0;
            label1.Text = "Thank you for trying Advance Driver Updater!\r\n";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            panel2.Controls.Add(label8);
            panel2.Controls.Add(label7);
            panel2.Controls.Add(button2);
            panel2.Controls.Add(label6);
            panel2.Location = new Point(44, 451);
            panel2.Name = "panel2";
            panel2.Size = new Size(839, 192);
            panel2.TabIndex = 1;
            // 
            // label8
            // 
            label8.Image = Properties.Resources.registration1;
            label8.Location = new Point(36, -5);
            label8.Name = "label8";
            label8.Size = new Size(96, 91);
            label8.TabIndex = 9;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.FlatStyle = FlatStyle.Flat;
            label7.Font = new Font("Calibri", 11F, FontStyle.Regular, GraphicsUnit.Point);
            label7.ForeColor = Color.RoyalBlue;
            label7.Location = new Point(217, 125);
            label7.Name = "label7";
            label7.Size = new Size(504, 27);
            label7.TabIndex = 8;
            label7.Text = "Click to purchase and Updates Outdated drivers now !";
            // 
            // button2
            // 
            button2.BackColor = Color.Orange;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Calibri", 18F, FontStyle.Bold, GraphicsUnit.Point);
            button2.ForeColor = Color.White;
            button2.Location = new Point(288, 47);
            button2.Name = "button2";
            button2.Size = new Size(351, 57);
            button2.TabIndex = 8;
            button2.Text = "Purchase Now";
            button2.UseVisualStyleBackColor = false;
            button2.Click += button2_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.FlatStyle = FlatStyle.Flat;
            label6.Font = new Font("Calibri", 11F, FontStyle.Bold, GraphicsUnit.Point);
            label6.ForeColor = Color.Red;
            label6.Location = new Point(158, 8);
            label6.Name = "label6";
            label6.Size = new Size(198, 27);
            label6.TabIndex = 8;
            label6.Text = "Need a License key ?";
            // 
            // Register
            // 
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLightLight;
            ClientSize = new Size(1078, 628);
            Controls.Add(panel2);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Register";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += Register_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
