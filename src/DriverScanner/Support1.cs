/*
 * Shows a support request form whose panel background is an image loaded from an Image folder
 * beside the executable. When the button is clicked, it checks the subject, message and email
 * boxes. It then collects the physical addresses of active network interfaces and posts them with
 * the subject, email and message as form fields. The reply is read as a JSON string array of
 * status and message, shown to the user, and on status 200 or 400 every input box is cleared. The
 * name box is never posted; it is only cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;

namespace DriverScanner
{
    public class Support1 : Form
    {
        private IContainer components;
        private Panel panel1;
        private TextBox txtname;
        private TextBox txtsubject;
        private Button button1;
        private RichTextBox txtmessage;
        private TextBox txtemail;

        public Support1()
        {
            InitializeComponent();
            // The path is built by swapping the executable's file name, in either letter case, for
            // the relative image path, e.g. C:\App\DriverScanner.exe becomes C:\App\Image\S5.png;
            // Image.FromFile throws if that file is absent, so construction fails.
            Image backgroundImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\S5.png").Replace("DriverScanner.EXE", "Image\\S5.png"));
            // The image is scaled once, to the form's outer size at construction. Later resizing
            // of the form does not rescale it. The image read from the file is released.
            using (Image original = backgroundImage) backgroundImage = ResizeImage(original, this.Width, this.Height);
            panel1.BackgroundImage = backgroundImage;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.DoubleBuffered = true;
        }
        /// <summary>
        /// Stretches the whole source onto a new bitmap of exactly width by height without keeping
        /// the aspect ratio; the caller owns the returned bitmap.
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
        public static bool IsValidEmail(string email)
        {
            string pattern = @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
            return System.Text.RegularExpressions.Regex.IsMatch(email, pattern);
        }
        /// <summary>
        /// Each up interface that is neither loopback nor tunnel adds one line of colon-separated
        /// hex, e.g. bytes 00-1A-2B become "00:1A:2B"; with no such interface the result is an
        /// empty string.
        /// </summary>
        private string GetMacAddresses()
        {
            string macAddresses = "";

            foreach (System.Net.NetworkInformation.NetworkInterface ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
                    ni.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel &&
                    ni.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    string mac = BitConverter.ToString(ni.GetPhysicalAddress().GetAddressBytes()).Replace("-", ":");
                    macAddresses += mac + Environment.NewLine;
                }
            }
            return macAddresses;
        }
        private void Support1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks run in order subject, message, email; the first failure shows a box and stops
        /// before any network work.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtsubject.Text.Trim() == "")
            {
                MessageBox.Show("Please select the Subject!!!", "Info");
                return;
            }
            if (txtmessage.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the message!!!", "Info");
                return;
            }
            // Validation uses the trimmed email, but the posted value is the untrimmed box text.
            if (IsValidEmail(txtemail.Text.Trim()) == true)
            {
                string macAddresses = GetMacAddresses();
                string apiUrl = "https://support-portal.example/api/support";
                if (macAddresses != null)
                {
                    using (HttpClient client = new HttpClient())
                    {
                        // The mac field carries every collected address, one per line, each ending
                        // in a newline.
                        var parameters = new Dictionary<string, string>
                           {
                              { "mac", macAddresses},
                              { "subject", txtsubject.Text},
                              { "email", txtemail.Text},
                              {"mesg", txtmessage.Text },
                           };
                        FormUrlEncodedContent formContent = new FormUrlEncodedContent(parameters);
                        try
                        {
                            // This waits synchronously. Only a failed request asks for a connection;
                            // a non-JSON reply, or one with fewer than two elements, shows its error.
                            HttpResponseMessage response = client.PostAsync(apiUrl, formContent).Result;
                            var responseContent = response.Content.ReadAsStringAsync().Result;
                            // Expects a reply such as ["200","Sent"]: element 0 is the status and
                            // element 1 the text shown.
                            String[] responses = Newtonsoft.Json.JsonConvert.DeserializeObject<String[]>(responseContent);
                            string status = responses[0].ToString();
                            string msg = responses[1].ToString();
                            // Statuses 400 and 200 are handled identically; any other status shows
                            // nothing and leaves the boxes filled.
                            if (status == "400")
                            {
                                MessageBox.Show(msg, "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                txtname.Text = "";
                                txtsubject.Text = "";
                                txtmessage.Text = "";
                                txtemail.Text = "";
                            }
                            if (status == "200")
                            {
                                MessageBox.Show(msg, "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                txtname.Text = "";
                                txtsubject.Text = "";
                                txtmessage.Text = "";
                                txtemail.Text = "";
                            }
                        }
                        catch (AggregateException ex) when (ex.InnerException is HttpRequestException)
                        {
                            MessageBox.Show("Please connect to internet !!!", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Unable to retrieve MAC address.");
                }
            }
            else
                MessageBox.Show("Invalid email format !!! Enter valid email");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the four input boxes and the button inside panel1, with layout suspended until
        /// all are added. Tab order runs email, message, button, subject, name. The button is flat,
        /// transparent and has no text, so only the background image shows where it is. The form
        /// has no title-bar buttons and opens centred on screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.txtname = new TextBox();
            this.txtsubject = new TextBox();
            this.button1 = new Button();
            this.txtmessage = new RichTextBox();
            this.txtemail = new TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = ImageLayout.None;
            this.panel1.Controls.Add(this.txtname);
            this.panel1.Controls.Add(this.txtsubject);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.txtmessage);
            this.panel1.Controls.Add(this.txtemail);
            this.panel1.Location = new Point(14, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1075, 720);
            this.panel1.TabIndex = 9;
            // 
            // txtname
            // 
            this.txtname.BackColor = SystemColors.Control;
            this.txtname.BorderStyle = BorderStyle.None;
            this.txtname.Font = new Font("Palatino Linotype", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtname.Location = new Point(162, 175);
            this.txtname.Multiline = true;
            this.txtname.Name = "txtname";
            this.txtname.Size = new Size(560, 35);
            this.txtname.TabIndex = 9;
            // 
            // txtsubject
            // 
            this.txtsubject.BackColor = SystemColors.Control;
            this.txtsubject.BorderStyle = BorderStyle.None;
            this.txtsubject.Font = new Font("Palatino Linotype", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtsubject.Location = new Point(162, 295);
            this.txtsubject.Multiline = true;
            this.txtsubject.Name = "txtsubject";
            this.txtsubject.Size = new Size(560, 35);
            this.txtsubject.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.BackColor = Color.Transparent;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Times New Roman", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = SystemColors.Control;
            this.button1.Location = new Point(168, 598);
            this.button1.Name = "button1";
            this.button1.Size = new Size(555, 36);
            this.button1.TabIndex = 7;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // txtmessage
            // 
            this.txtmessage.BackColor = SystemColors.Control;
            this.txtmessage.BorderStyle = BorderStyle.None;
            this.txtmessage.Font = new Font("Palatino Linotype", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtmessage.Location = new Point(162, 351);
            this.txtmessage.Name = "txtmessage";
            this.txtmessage.Size = new Size(569, 227);
            this.txtmessage.TabIndex = 6;
            this.txtmessage.Text = "";
            // 
            // txtemail
            // 
            this.txtemail.BackColor = SystemColors.Control;
            this.txtemail.BorderStyle = BorderStyle.None;
            this.txtemail.Font = new Font("Palatino Linotype", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtemail.Location = new Point(162, 231);
            this.txtemail.Multiline = true;
            this.txtemail.Name = "txtemail";
            this.txtemail.Size = new Size(560, 35);
            this.txtemail.TabIndex = 4;
            // 
            // Support1
            // 
            this.AutoScaleDimensions = new SizeF(10F, 25F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(1103, 718);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Support1";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Support1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
