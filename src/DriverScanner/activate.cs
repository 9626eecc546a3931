/*
 * Runs the activation page. The constructor paints a stretched background picture, and the Load
 * handler records which host form the page sits in. The cancel button rebuilds the home page
 * inside that host, and the small button opens a website in the default browser. The activate
 * button checks the fields, collects the hardware addresses of active network interfaces, posts
 * everything form-encoded to a license endpoint and acts on the status string in the JSON array it
 * gets back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace DriverScanner
{
    public partial class activate : Form
    {
        /// <summary>
        /// Set in activate_Load from ParentForm; it stays null when the page is not hosted by a
        /// MainForm, and btncancel_Click then falls back to overview.
        /// </summary>
        MainForm mainForm;

        public activate()
        {
            InitializeComponent();

            // The picture is looked up in an Image folder beside the executable by replacing the
            // executable's file name in its path; both spellings of the extension are replaced
            // because the path's casing can differ.
            Image logo = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", @"Image\DearUser.png").Replace("DriverScanner.EXE", @"Image\DearUser.png"));
            // Uses the form size set by InitializeComponent, so this must run after it.
            logo = ResizeImage(logo, this.Width, this.Height);
            panel1.BackgroundImage = logo;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
        }
        /// <summary>
        /// Scales the image by drawing it onto a new bitmap of the requested size; the caller owns
        /// the returned bitmap.
        /// </summary>
        private Image ResizeImage(Image image, int width, int height)
        {
            Bitmap resizedImage = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(resizedImage))
            {
                graphics.DrawImage(image, 0, 0, width, height);
            }
            return resizedImage;
        }

        /// <summary>
        /// Like mainForm, set from ParentForm in activate_Load and null when the host is not an
        /// Overview.
        /// </summary>
        Overview overview;
        private void activate_Load(object sender, EventArgs e)
        {
            // The page is shown inside the panelcontainer of whichever shell hosts it.
            mainForm = ParentForm as MainForm;
            overview = ParentForm as Overview;
        }
        private void btncancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The host's panelcontainer is cleared and then filled with a fresh Newhome, which
                // replaces this page.
                Panel panelcontainer = mainForm != null ? mainForm.panelcontainer : overview.panelcontainer;
                panelcontainer.Controls.Clear();
                Newhome newhome = mainForm != null ? new Newhome(mainForm) : new Newhome(overview);
                // A form must stop being top-level before it can be added to another control's
                // Controls, so this comes before the Add call.
                newhome.TopLevel = false;
                newhome.FormBorderStyle = FormBorderStyle.None;
                newhome.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(newhome);
                newhome.Show();
            }
            catch (Exception ex)
            {
                // A failure, for example when neither host field is set, is only written to the
                // console and the page stays as it is.
                Console.WriteLine(ex.Message);
            }
        }




        /// <summary>
        /// Each active interface that is not loopback or tunnel adds one line: the bytes
        /// {0x00,0x1A,0x2B} become "00:1A:2B" followed by a newline. With no such interface the
        /// result is an empty string.
        /// </summary>
        private string GetMacAddresses()
        {
            string macAddresses = "";
            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                    networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    string macAddress = BitConverter.ToString(networkInterface.GetPhysicalAddress().GetAddressBytes()).Replace("-", ":");
                    macAddresses += macAddress + Environment.NewLine;
                }
            }
            return macAddresses;
        }
        public static bool IsValidEmail(string email)
        {
            string pattern = @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$"; // basic email regex
            return Regex.IsMatch(email, pattern);
        }


        private void btnactivate_Click(object sender, EventArgs e)
        {
            // The required fields are checked in this order, and only the first empty one is
            // reported; the email format is checked after all of them.
            if (txtfname.Text.Trim() == "")
            {
                _ = MessageBox.Show("Please enter first name!!!", "Info", MessageBoxButtons.OK);
                return;
            }
            if (txtlname.Text.Trim() == "")
            {
                _ = MessageBox.Show("Please enter last name!!!", "Info", MessageBoxButtons.OK);
                return;
            }
            if (txtcontact.Text.Trim() == "")
            {
                _ = MessageBox.Show("Please enter contact number!!!", "Info", MessageBoxButtons.OK);
                return;
            }
            if (txtreg.Text.Trim() == "")
            {
                _ = MessageBox.Show("Please enter License key!!!", "Info", MessageBoxButtons.OK);
                return;
            }
            if (IsValidEmail(this.txtemailid.Text.Trim()))
            {
                string macAddress = GetMacAddresses();
                string requestUri = "https://vendor.example/api/Check-key";
                if (macAddress != null)
                {
                    using (var httpClient = new HttpClient())
                    {
                        // The fields are sent as typed, without the trimming used in the checks
                        // above.
                        var content = new FormUrlEncodedContent(new Dictionary<string, string>
                        {
                            { "key", txtreg.Text },
                            { "mac", macAddress},
                            { "fname", txtfname.Text },
                            { "lname", txtlname.Text },
                            { "email", txtemailid.Text },
                            { "contact", txtcontact.Text }
                        });
                        try
                        {
                            // The call is waited on through Result, so the form does not respond
                            // until the reply arrives. The body must be a JSON array of strings:
                            // element 0 is the status and element 1 the plan interval.
                            var response = httpClient.PostAsync(requestUri, content);
                            string[] data = JsonConvert.DeserializeObject<string[]>(response.Result.Content.ReadAsStringAsync().Result);
                            var status = data[0].ToString();
                            var Planinterval = data[1].ToString();
                            // A "404" status means the key was refused. It and "200" both clear
                            // the form, and any other status leaves the fields unchanged with no
                            // message.
                            if (status == "404")
                            {
                                _ = MessageBox.Show("You have entered incorrect license key!!!", "Info", MessageBoxButtons.OK);
                                txtfname.Text = "";
                                txtlname.Text = "";
                                txtemailid.Text = "";
                                txtcontact.Text = "";
                                txtreg.Text = "";
                                return;
                            }
                            if (status == "200")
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
                            // Network, JSON or index errors end up here and are only written to
                            // the console.
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Unable to retrieve MAC address.");
                }
            }
            else
            {
                MessageBox.Show("Invalid email format !!! Enter valid email");
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // UseShellExecute lets the shell pass the address to the default browser instead
                // of trying to run it as a program.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = "https://vendor.example/",
                    UseShellExecute = true
                };
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening website: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
