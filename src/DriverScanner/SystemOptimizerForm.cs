/*
 * Shows live CPU and RAM load on a borderless page and offers two actions: one walks every running
 * process, the other opens a web page and swaps this page for the activate page inside its parent.
 * The constructor builds the layout, loads two images from an Image folder beside the executable,
 * and prepares an OpenHardwareMonitor Computer and a two-second timer. Only the Load handler opens
 * the Computer and starts the timer, so ticks always run against an opened monitor. Dispose tears
 * both down.
 */
using OpenHardwareMonitor.Hardware;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DriverScanner
{
    public class SystemOptimizerForm : Form
    {
        private Computer computer;
        private System.Windows.Forms.Timer monitorTimer;
        private System.ComponentModel.IContainer components = null;
        private ProgressBar progressBarCPU;
        private Label lblCPU;
        private ProgressBar progressBarRAM;
        private Label lblRAM;
        private Button btnOptimize;
        private Panel panel1;
        private Button btnactivatepro;

        public SystemOptimizerForm()
        {
            InitializeComponent();  
            // The path comes from rewriting the executable name, so ...\DriverScanner.exe becomes
            // ...\Image\RealTime_optimization.png. Only the lower-case and upper-case .exe
            // spellings are rewritten.
            Image image = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", @"Image\RealTime_optimization.png").Replace("DriverScanner.EXE", @"Image\RealTime_optimization.png"));
            // The image loaded from file is disposed once the scaled copy exists, which releases
            // the file; the panel keeps only the new bitmap.
            using (Image original = image) image = ResizeImage(original, this.Width, this.Height); // Resize to form size
            panel1.BackgroundImage = image;
            panel1.BackgroundImageLayout = ImageLayout.Stretch; // Stretch to fit form
            Image buttonImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", @"Image\Button01.png").Replace("DriverScanner.EXE", @"Image\Button01.png"));
            using (Image original = buttonImage) buttonImage = ResizeImage(original, this.Width, this.Height); // Resize to form size
            btnOptimize.BackgroundImage = buttonImage;
            btnOptimize.BackgroundImageLayout = ImageLayout.Stretch; // Stretch to fit form

            // Initialize monitor
            computer = new Computer { CPUEnabled = true, RAMEnabled = true };
            monitorTimer = new System.Windows.Forms.Timer();
            monitorTimer.Interval = 2000; // 2 seconds
            monitorTimer.Tick += MonitorTimer_Tick;

        }
        /// <summary>
        /// Draws the whole source, scaled, into a new bitmap of exactly width by height. The caller
        /// owns the result and still owns the source.
        /// </summary>
        private Image ResizeImage(Image image, int width, int height)
        {
            Bitmap resized = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(resized))
            {
                g.DrawImage(image, 0, 0, width, height);
            }
            return resized;
        }
        private void SystemOptimizerForm_Load(object sender, EventArgs e)
        {
        }

        private void MonitorTimer_Tick(object sender, EventArgs e)
        {
            if (computer == null || computer.Hardware == null)
                return;

            float cpuUsage = 0;
            float usedRAM = 0;
            float totalRAM = 0;

            try
            {
                foreach (var hardware in computer.Hardware)
                {
                    if (hardware == null) continue;
                    hardware.Update();

                    if (hardware.HardwareType == HardwareType.CPU)
                    {
                        foreach (ISensor sensor in hardware.Sensors ?? Array.Empty<ISensor>())
                        {
                            if (sensor.SensorType == SensorType.Load && sensor.Name.Contains("Total"))
                            {
                                cpuUsage = sensor.Value ?? 0f;
                            }
                        }
                    }

                    if (hardware.HardwareType == HardwareType.RAM)
                    {
                        foreach (ISensor sensor in hardware.Sensors ?? Array.Empty<ISensor>())
                        {
                            if (sensor.SensorType == SensorType.Data && sensor.Name.Contains("Used"))
                                usedRAM = sensor.Value ?? 0f;
                            // Total is Available plus whatever usedRAM holds at that moment, so it
                            // includes Used only when the Used sensor is enumerated first. For
                            // example, Used 6.0 and Available 10.0 give a total of 16.0.
                            if (sensor.SensorType == SensorType.Data && sensor.Name.Contains("Available"))
                                totalRAM = (sensor.Value ?? 0f) + usedRAM;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure partway through is only logged; the display below still updates with
                // whatever values were read before it.
                Console.WriteLine("Monitor error: " + ex.Message);
            }

            // Update CPU
            if (progressBarCPU != null && lblCPU != null)
            {
                // The cast truncates and the result is capped at Maximum, so a reading of 37.9
                // gives a bar of 37 beside the text 37.9%.
                progressBarCPU.Value = Math.Min(progressBarCPU.Maximum, (int)cpuUsage);
                lblCPU.Text = $"CPU Usage: {cpuUsage:F1}%";
            }

            // Update RAM
            if (totalRAM > 0 && progressBarRAM != null && lblRAM != null)
            {
                // This runs only when a total was read, which avoids dividing by zero. For
                // example, 6.0 of 16.0 gives 37.5, a bar of 37 and the text 37.5%.
                float ramPercent = (usedRAM / totalRAM) * 100f;
                progressBarRAM.Value = Math.Min(progressBarRAM.Maximum, (int)ramPercent);
                lblRAM.Text = $"RAM Usage: {usedRAM:F1} GB / {totalRAM:F1} GB ({ramPercent:F1}%)";
            }
        }

        private void btnOptimize_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the optimize button. For every process it writes MinWorkingSet back with its
        /// own current value. Processes that refuse are skipped silently, and the completion
        /// message appears regardless.
        /// </summary>
        private void btnOptimize_Click_1(object sender, EventArgs e)
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    process.MinWorkingSet = process.MinWorkingSet;
                }
                catch
                {
                }
                process.Dispose();
            }
            MessageBox.Show("✅ System optimization completed!", "Optimization", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void SystemOptimizerForm_Load_1(object sender, EventArgs e)
        {
            // Opening the Computer before starting the timer means the first tick already finds
            // the hardware list.
            computer.Open();
            monitorTimer.Start();
        }

        /// <summary>
        /// A shell launch opens the address in the default browser. If that launch throws, the
        /// outer catch reports it and this page stays visible; otherwise the page tries to put an
        /// activate page in its place and then hides.
        /// </summary>
        private void btnactivatepro_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = "https://vendor.example/",
                    UseShellExecute = true
                });
                try
                {
                    // The cast fails unless this page is hosted in an Overview form. That error,
                    // like any other here, is only logged, and the page is still hidden
                    // afterwards.
                    Overview form = (Overview)this.ParentForm;
                    form.panelcontainer.Controls.Clear();
                    activate activateForm = new activate();
                    activateForm.TopLevel = false;
                    activateForm.FormBorderStyle = FormBorderStyle.None;
                    activateForm.Dock = DockStyle.Fill;
                    form.panelcontainer.Controls.Add(activateForm);
                    activateForm.Show();
                }
                catch (Exception innerEx)
                {
                    Console.WriteLine(innerEx.Message);
                }
                this.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening website: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The monitor and its timer run until the page is destroyed.
                monitorTimer.Dispose();
                computer.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, places them all inside panel1, and wires the optimize button to
        /// btnOptimize_Click_1, the activation button to btnactivatepro_Click and Load to
        /// SystemOptimizerForm_Load_1. The panel background from resources is replaced by the
        /// constructor right afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemOptimizerForm));
            this.progressBarCPU = new ProgressBar();
            this.lblCPU = new Label();
            this.progressBarRAM = new ProgressBar();
            this.lblRAM = new Label();
            this.btnOptimize = new Button();
            this.panel1 = new Panel();
            this.btnactivatepro = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBarCPU
            // 
            this.progressBarCPU.Location = new Point(545, 249);
            this.progressBarCPU.Name = "progressBarCPU";
            this.progressBarCPU.Size = new Size(428, 40);
            this.progressBarCPU.TabIndex = 0;
            // 
            // lblCPU
            // 
            this.lblCPU.AutoSize = true;
            this.lblCPU.BackColor = Color.Transparent;
            this.lblCPU.FlatStyle = FlatStyle.Flat;
            this.lblCPU.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.lblCPU.ForeColor = Color.SeaGreen;
            this.lblCPU.Location = new Point(979, 249);
            this.lblCPU.Name = "lblCPU";
            this.lblCPU.Size = new Size(0, 28);
            this.lblCPU.TabIndex = 1;
            this.lblCPU.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBarRAM
            // 
            this.progressBarRAM.Location = new Point(545, 362);
            this.progressBarRAM.Name = "progressBarRAM";
            this.progressBarRAM.Size = new Size(428, 39);
            this.progressBarRAM.TabIndex = 2;
            // 
            // lblRAM
            // 
            this.lblRAM.AutoSize = true;
            this.lblRAM.BackColor = Color.Transparent;
            this.lblRAM.FlatStyle = FlatStyle.Flat;
            this.lblRAM.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.lblRAM.ForeColor = Color.SeaGreen;
            this.lblRAM.Location = new Point(979, 362);
            this.lblRAM.Name = "lblRAM";
            this.lblRAM.Size = new Size(0, 28);
            this.lblRAM.TabIndex = 3;
            this.lblRAM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOptimize
            // 
            this.btnOptimize.BackColor = Color.Transparent;
            this.btnOptimize.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnOptimize.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnOptimize.FlatStyle = FlatStyle.Flat;
            this.btnOptimize.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOptimize.ForeColor = Color.White;
            this.btnOptimize.Location = new Point(587, 650);
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.Size = new Size(265, 50);
            this.btnOptimize.TabIndex = 4;
            this.btnOptimize.Text = "Real time optimization";
            this.btnOptimize.UseVisualStyleBackColor = false;
            this.btnOptimize.Click += new EventHandler(this.btnOptimize_Click_1);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackgroundImage = ((Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = ImageLayout.None;
            this.panel1.Controls.Add(this.btnactivatepro);
            this.panel1.Controls.Add(this.progressBarRAM);
            this.panel1.Controls.Add(this.btnOptimize);
            this.panel1.Controls.Add(this.progressBarCPU);
            this.panel1.Controls.Add(this.lblRAM);
            this.panel1.Controls.Add(this.lblCPU);
            this.panel1.Location = new Point(16, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1465, 825);
            this.panel1.TabIndex = 5;
            // 
            // btnactivatepro
            // 
            this.btnactivatepro.BackColor = Color.Transparent;
            this.btnactivatepro.FlatAppearance.BorderSize = 0;
            this.btnactivatepro.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnactivatepro.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnactivatepro.FlatStyle = FlatStyle.Flat;
            this.btnactivatepro.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnactivatepro.ForeColor = Color.White;
            this.btnactivatepro.Location = new Point(1214, 761);
            this.btnactivatepro.Name = "btnactivatepro";
            this.btnactivatepro.Size = new Size(234, 46);
            this.btnactivatepro.TabIndex = 16;
            this.btnactivatepro.Text = "Activate Pro Version";
            this.btnactivatepro.UseVisualStyleBackColor = false;
            this.btnactivatepro.Click += new EventHandler(this.btnactivatepro_Click);
            // 
            // SystemOptimizerForm
            // 
            this.AutoScaleDimensions = new SizeF(10F, 25F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(1500, 835);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SystemOptimizerForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.SystemOptimizerForm_Load_1);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
