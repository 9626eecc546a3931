/*
 * Borderless page that, on its Load event, puts the motherboard, processor, total RAM and drive
 * status strings from HardwareInfo into four value labels. Each value label sits beside a bold
 * caption at the same height in one panel.
 */
namespace DriverScanner
{
    /// <summary>
    /// System information page: motherboard, processor and cores, total RAM and drive status, as
    /// HardwareInfo reads them.
    /// </summary>
    public class SystemInfo : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblmotherboard;
        private Label lblprocessor;
        private Label lblram;
        private Label lbldrive;

        public SystemInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load at the end of InitializeComponent; the four HardwareInfo calls run one
        /// after another on the UI thread before the page first shows.
        /// </summary>
        private void SystemInfo_Load(object sender, EventArgs e)
        {
            lblmotherboard.Text = HardwareInfo.GetMotherboard();
            lblprocessor.Text = HardwareInfo.GetProcessor();
            lblram.Text = HardwareInfo.GetTotalRAM();
            lbldrive.Text = HardwareInfo.GetSmartStatus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            lblmotherboard = new Label();
            lblprocessor = new Label();
            lblram = new Label();
            lbldrive = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(label1);
            panel1.Controls.Add(lblmotherboard);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(lblprocessor);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(lblram);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(lbldrive);
            panel1.Location = new Point(16, 7);
            panel1.Name = "panel1";
            panel1.Size = new Size(1465, 825);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            label1.Location = new Point(178, 120);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "Motherboard :";
            // 
            // lblmotherboard
            // 
            lblmotherboard.AutoSize = true;
            lblmotherboard.Font = new Font("Segoe UI", 12F);
            lblmotherboard.Location = new Point(450, 120);
            lblmotherboard.Name = "lblmotherboard";
            lblmotherboard.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            label2.Location = new Point(178, 190);
            label2.Name = "label2";
            label2.TabIndex = 2;
            label2.Text = "Processor :";
            // 
            // lblprocessor
            // 
            lblprocessor.AutoSize = true;
            lblprocessor.Font = new Font("Segoe UI", 12F);
            lblprocessor.Location = new Point(450, 190);
            lblprocessor.Name = "lblprocessor";
            lblprocessor.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            label3.Location = new Point(178, 260);
            label3.Name = "label3";
            label3.TabIndex = 4;
            label3.Text = "Total RAM :";
            // 
            // lblram
            // 
            lblram.AutoSize = true;
            lblram.Font = new Font("Segoe UI", 12F);
            lblram.Location = new Point(450, 260);
            lblram.Name = "lblram";
            lblram.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            label4.Location = new Point(178, 330);
            label4.Name = "label4";
            label4.TabIndex = 6;
            label4.Text = "Drive status :";
            // 
            // lbldrive
            // 
            lbldrive.AutoSize = true;
            lbldrive.Font = new Font("Segoe UI", 12F);
            lbldrive.Location = new Point(450, 330);
            lbldrive.Name = "lbldrive";
            lbldrive.TabIndex = 7;
            // 
            // SystemInfo
            // 
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLightLight;
            ClientSize = new Size(1500, 835);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SystemInfo";
            ShowIcon = false;
            Load += SystemInfo_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
