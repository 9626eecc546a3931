/*
 * Shows a borderless bottom-right popup whose image and upgrade button depend on an exact message
 * match; a timer closes it after 18 seconds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace DriverScanner
{
    public class DesignedPopupForm : Form
    {
        /// <summary>
        /// Shared by all instances; each construction resets it to null before a branch may assign
        /// one.
        /// </summary>
        public static Button btnupgrade;

        private const int FixedWidth = 700;
        private const int FixedHeight = 529;
        
        public DesignedPopupForm(string message) 
        {
            InitializeComponent(message);
        }

        private void InitializeComponent(string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            Size = new Size(FixedWidth, FixedHeight);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Width, Screen.PrimaryScreen.WorkingArea.Height - Height);
            BackColor = SystemColors.ControlLightLight;
            DesignedPopupForm.btnupgrade = null;
            Label label1 = null;

            Panel panel1 = new Panel
            {
                Location = new Point(0, 0),
                Name = "panel1",
                Size = new Size(FixedWidth, FixedHeight),
                TabIndex = 0,
                BackgroundImageLayout = ImageLayout.Stretch
            };

            try
            {
                if (message == "Your 15 days free trial version!")
                {
                    panel1.BackgroundImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\FreeTrail.png").Replace("DriverScanner.EXE", "Image\\FreeTrail.png"));
                    
                    label1 = new Label
                    {
                        BorderStyle = BorderStyle.None, 
                        Font = new Font("Times New Roman", 14F, FontStyle.Regular, GraphicsUnit.Point, 0), 
                        ForeColor = Color.SeaGreen, 
                        BackColor = SystemColors.Control, 
                        Text = message, 
                        TextAlign = ContentAlignment.MiddleCenter, 
                        Location = new Point(163, 66), 
                        Size = new Size(380, 120)
                    };
                    
                    btnupgrade = new Button
                    {
                        BackColor = Color.Transparent,
                        FlatStyle = FlatStyle.Flat,
                        Font = new Font("Segoe UI", 10, FontStyle.Bold, GraphicsUnit.Point, 0),
                        ForeColor = Color.White,
                        Location = new Point(205, 271),
                        Name = "btnupgrade",
                        Size = new Size(280, 40),
                        TabIndex = 2,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = "",
                        UseVisualStyleBackColor = false
                    };
                    btnupgrade.FlatAppearance.BorderSize = 0;
                    btnupgrade.FlatAppearance.MouseOverBackColor = Color.Transparent;
                    btnupgrade.FlatAppearance.MouseDownBackColor = Color.Transparent;
                    btnupgrade.Click += new EventHandler(this.btnupgrade_Click);
                    
                    panel1.Controls.Add(label1);
                    panel1.Controls.Add(btnupgrade);
                    Controls.Add(panel1);
                }
                else if (message == "Your 15 days free trial version has expired!")
                {
                    panel1.BackgroundImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\DriverExpired.png").Replace("DriverScanner.EXE", "Image\\DriverExpired.png"));
                    
                    label1 = new Label
                    {
                        BorderStyle = BorderStyle.None, 
                        Font = new Font("Times New Roman", 14F, FontStyle.Regular, GraphicsUnit.Point, 0), 
                        ForeColor = Color.SeaGreen, 
                        BackColor = SystemColors.Control, 
                        Text = message, 
                        TextAlign = ContentAlignment.MiddleCenter, 
                        Location = new Point(273, 158), 
                        Size = new Size(358, 100)
                    };
                    
                    btnupgrade = new Button
                    {
                        BackColor = Color.Transparent,
                        FlatStyle = FlatStyle.Flat,
                        Font = new Font("Segoe UI", 10, FontStyle.Bold, GraphicsUnit.Point, 0),
                        ForeColor = Color.White,
                        Location = new Point(332, 328),
                        Name = "btnupgrade",
                        Size = new Size(280, 40),
                        TabIndex = 2,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = "",
                        UseVisualStyleBackColor = false
                    };
                    btnupgrade.FlatAppearance.BorderSize = 0;
                    btnupgrade.FlatAppearance.MouseOverBackColor = Color.Transparent;
                    btnupgrade.FlatAppearance.MouseDownBackColor = Color.Transparent;
                    btnupgrade.Click += new EventHandler(this.btnupgrade_Click);
                    
                    panel1.Controls.Add(label1);
                    panel1.Controls.Add(btnupgrade);
                    Controls.Add(panel1);
                }
                else if (message == "You are a subscribed user!")
                {
                    panel1.BackgroundImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\DriverRenewed.png").Replace("DriverScanner.EXE", "Image\\DriverRenewed.png"));
                    Controls.Add(panel1);
                }
                else if (message == "Your subscription has expired!")
                {
                    panel1.BackgroundImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\DriversubscriptionExpired.png").Replace("DriverScanner.EXE", "Image\\DriversubscriptionExpired.png"));
                    
                    label1 = new Label
                    {
                        BorderStyle = BorderStyle.None, 
                        Font = new Font("Times New Roman", 14F, FontStyle.Regular, GraphicsUnit.Point, 0), 
                        ForeColor = Color.SeaGreen, 
                        BackColor = SystemColors.Control, 
                        Text = message, 
                        TextAlign = ContentAlignment.MiddleCenter, 
                        Location = new Point(273, 158), 
                        Size = new Size(358, 100)
                    };
                    
                    btnupgrade = new Button
                    {
                        BackColor = Color.Transparent,
                        FlatStyle = FlatStyle.Flat,
                        Font = new Font("Segoe UI", 10, FontStyle.Bold, GraphicsUnit.Point, 0),
                        ForeColor = Color.White,
                        Location = new Point(332, 328),
                        Name = "btnupgrade",
                        Size = new Size(280, 40),
                        TabIndex = 2,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = "",
                        UseVisualStyleBackColor = false
                    };
                    btnupgrade.FlatAppearance.BorderSize = 0;
                    btnupgrade.FlatAppearance.MouseOverBackColor = Color.Transparent;
                    btnupgrade.FlatAppearance.MouseDownBackColor = Color.Transparent;
                    btnupgrade.Click += new EventHandler(this.btnupgrade_Click);
                    
                    panel1.Controls.Add(label1);
                    panel1.Controls.Add(btnupgrade);
                    Controls.Add(panel1);
                }
            }
            catch { }

            ShowInTaskbar = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer
            {
                Interval = 18000
            };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Close();
            };
            timer.Start();
        }

        private void btnupgrade_Click(object sender, EventArgs e)
        {
            try
            {
                // Shell execution lets the system's default handler open the address.
                Process.Start(new ProcessStartInfo
                {
                    FileName = "https://brimerix.example/",
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening website: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
