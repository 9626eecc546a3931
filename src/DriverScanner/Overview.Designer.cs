using System.Drawing;
using System.Windows.Forms;

namespace DriverScanner
{
    partial class Overview
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Panel panelcontainer;
        private System.Windows.Forms.Button btnask;
        private System.Windows.Forms.Button btnsysteminfo;
        private System.Windows.Forms.Button btnbackup;
        private System.Windows.Forms.Button btnsecurity;
        private System.Windows.Forms.Button btndiagonis;
        private System.Windows.Forms.Button btnoverview;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            btnask = new Button();
            btnsysteminfo = new Button();
            btnbackup = new Button();
            btnsecurity = new Button();
            btndiagonis = new Button();
            btnoverview = new Button();
            panelcontainer = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.BackgroundImageLayout = ImageLayout.None;
            panel1.Controls.Add(btnask);
            panel1.Controls.Add(btnsysteminfo);
            panel1.Controls.Add(btnbackup);
            panel1.Controls.Add(btnsecurity);
            panel1.Controls.Add(btndiagonis);
            panel1.Controls.Add(btnoverview);
            panel1.Location = new Point(5, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(1480, 160);
            panel1.TabIndex = 0;
            // 
            // btnask
            // 
            btnask.BackColor = Color.Transparent;
            btnask.FlatAppearance.BorderSize = 0;
            btnask.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnask.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnask.FlatStyle = FlatStyle.Flat;
            btnask.Location = new Point(1252, 102);
            btnask.Name = "btnask";
            btnask.Size = new Size(216, 50);
            btnask.TabIndex = 6;
            btnask.UseVisualStyleBackColor = false;
            btnask.Click += btnask_Click;
            // 
            // btnsysteminfo
            // 
            btnsysteminfo.BackColor = Color.Transparent;
            btnsysteminfo.FlatAppearance.BorderSize = 0;
            btnsysteminfo.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnsysteminfo.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnsysteminfo.FlatStyle = FlatStyle.Flat;
            btnsysteminfo.Location = new Point(1010, 102);
            btnsysteminfo.Name = "btnsysteminfo";
            btnsysteminfo.Size = new Size(209, 50);
            btnsysteminfo.TabIndex = 5;
            btnsysteminfo.UseVisualStyleBackColor = false;
            btnsysteminfo.Click += btnsysteminfo_Click;
            // 
            // btnbackup
            // 
            btnbackup.BackColor = Color.Transparent;
            btnbackup.FlatAppearance.BorderSize = 0;
            btnbackup.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnbackup.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnbackup.FlatStyle = FlatStyle.Flat;
            btnbackup.Location = new Point(744, 103);
            btnbackup.Name = "btnbackup";
            btnbackup.Size = new Size(223, 50);
            btnbackup.TabIndex = 3;
            btnbackup.UseVisualStyleBackColor = false;
            btnbackup.Click += btnbackup_Click;
            // 
            // btnsecurity
            // 
            btnsecurity.BackColor = Color.Transparent;
            btnsecurity.FlatAppearance.BorderSize = 0;
            btnsecurity.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnsecurity.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnsecurity.FlatStyle = FlatStyle.Flat;
            btnsecurity.Location = new Point(508, 105);
            btnsecurity.Name = "btnsecurity";
            btnsecurity.Size = new Size(203, 50);
            btnsecurity.TabIndex = 2;
            btnsecurity.UseVisualStyleBackColor = false;
            btnsecurity.Click += btnsecurity_Click;
            // 
            // btndiagonis
            // 
            btndiagonis.BackColor = Color.Transparent;
            btndiagonis.FlatAppearance.BorderSize = 0;
            btndiagonis.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btndiagonis.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btndiagonis.FlatStyle = FlatStyle.Flat;
            btndiagonis.Location = new Point(284, 99);
            btndiagonis.Name = "btndiagonis";
            btndiagonis.Size = new Size(189, 50);
            btndiagonis.TabIndex = 1;
            btndiagonis.UseVisualStyleBackColor = false;
            btndiagonis.Click += btndiagonis_Click;
            // 
            // btnoverview
            // 
            btnoverview.BackColor = Color.Transparent;
            btnoverview.FlatAppearance.BorderSize = 0;
            btnoverview.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnoverview.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnoverview.FlatStyle = FlatStyle.Flat;
            btnoverview.ForeColor = Color.Black;
            btnoverview.Location = new Point(82, 99);
            btnoverview.Name = "btnoverview";
            btnoverview.Size = new Size(172, 50);
            btnoverview.TabIndex = 0;
            btnoverview.UseVisualStyleBackColor = false;
            btnoverview.Click += btnoverview_Click;
            // 
            // panelcontainer
            // 
            panelcontainer.AutoSize = true;
            panelcontainer.BackgroundImageLayout = ImageLayout.None;
            panelcontainer.Location = new Point(5, 164);
            panelcontainer.Name = "panelcontainer";
            panelcontainer.Size = new Size(1480, 825);
            panelcontainer.TabIndex = 1;
            // 
            // Overview
            // 
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(1498, 994);
            Controls.Add(panelcontainer);
            Controls.Add(panel1);
            DoubleBuffered = true; // Enable double buffering
            MaximizeBox = false; // Remove the maximize box
            MinimizeBox = false; // Remove the minimize box
            Name = "Overview";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            FormClosing += Overview_FormClosing;
            Load += Overview_Load;
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
