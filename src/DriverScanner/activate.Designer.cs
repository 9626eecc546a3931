using System.Drawing;
using System.Windows.Forms;

namespace DriverScanner
{
    partial class activate
    {
        private System.ComponentModel.IContainer components = null;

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
            txtfname = new TextBox();
            txtlname = new TextBox();
            txtemailid = new TextBox();
            txtcontact = new TextBox();
            txtreg = new TextBox();
            btnactivate = new Button();
            btncancel = new Button();
            panel1 = new Panel();
            button1 = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // txtfname
            // 
            txtfname.BackColor = SystemColors.Control;
            txtfname.BorderStyle = BorderStyle.None;
            txtfname.Font = new Font("Palatino Linotype", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtfname.Location = new Point(578, 235);
            txtfname.Multiline = true;
            txtfname.Name = "txtfname";
            txtfname.Size = new Size(545, 35);
            txtfname.TabIndex = 13;
            // 
            // txtlname
            // 
            txtlname.BackColor = SystemColors.Control;
            txtlname.BorderStyle = BorderStyle.None;
            txtlname.Font = new Font("Palatino Linotype", 10F);
            txtlname.Location = new Point(578, 304);
            txtlname.Multiline = true;
            txtlname.Name = "txtlname";
            txtlname.Size = new Size(545, 35);
            txtlname.TabIndex = 15;
            // 
            // txtemailid
            // 
            txtemailid.BackColor = SystemColors.Control;
            txtemailid.BorderStyle = BorderStyle.None;
            txtemailid.Font = new Font("Palatino Linotype", 10F);
            txtemailid.Location = new Point(578, 368);
            txtemailid.Multiline = true;
            txtemailid.Name = "txtemailid";
            txtemailid.Size = new Size(545, 35);
            txtemailid.TabIndex = 16;
            // 
            // txtcontact
            // 
            txtcontact.BackColor = SystemColors.Control;
            txtcontact.BorderStyle = BorderStyle.None;
            txtcontact.Font = new Font("Palatino Linotype", 10F);
            txtcontact.Location = new Point(578, 436);
            txtcontact.Multiline = true;
            txtcontact.Name = "txtcontact";
            txtcontact.Size = new Size(545, 35);
            txtcontact.TabIndex = 17;
            // 
            // txtreg
            // 
            txtreg.BackColor = SystemColors.Control;
            txtreg.BorderStyle = BorderStyle.None;
            txtreg.Font = new Font("Palatino Linotype", 10F);
            txtreg.Location = new Point(578, 507);
            txtreg.Multiline = true;
            txtreg.Name = "txtreg";
            txtreg.Size = new Size(545, 35);
            txtreg.TabIndex = 18;
            // 
            // btnactivate
            // 
            btnactivate.BackColor = Color.Transparent;
            btnactivate.FlatAppearance.BorderSize = 0;
            btnactivate.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnactivate.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnactivate.FlatStyle = FlatStyle.Flat;
            btnactivate.Font = new Font("Segoe UI", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnactivate.ForeColor = Color.White;
            btnactivate.Location = new Point(737, 628);
            btnactivate.Name = "btnactivate";
            btnactivate.Size = new Size(477, 75);
            btnactivate.TabIndex = 19;
            btnactivate.UseVisualStyleBackColor = false;
            btnactivate.Click += btnactivate_Click;
            // 
            // btncancel
            // 
            btncancel.BackColor = Color.Transparent;
            btncancel.FlatAppearance.BorderSize = 0;
            btncancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btncancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btncancel.FlatStyle = FlatStyle.Flat;
            btncancel.Font = new Font("Segoe UI", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btncancel.ForeColor = Color.White;
            btncancel.Location = new Point(232, 628);
            btncancel.Name = "btncancel";
            btncancel.Size = new Size(477, 75);
            btncancel.TabIndex = 20;
            btncancel.UseVisualStyleBackColor = false;
            btncancel.Click += btncancel_Click;
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.BackgroundImageLayout = ImageLayout.None;
            panel1.Controls.Add(button1);
            panel1.Controls.Add(btncancel);
            panel1.Controls.Add(btnactivate);
            panel1.Controls.Add(txtreg);
            panel1.Controls.Add(txtcontact);
            panel1.Controls.Add(txtemailid);
            panel1.Controls.Add(txtlname);
            panel1.Controls.Add(txtfname);
            panel1.Location = new Point(-2, -7);
            panel1.Name = "panel1";
            panel1.Size = new Size(1465, 825);
            panel1.TabIndex = 0;
            // 
            // button1
            // 
            button1.BackColor = Color.Transparent;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button1.ForeColor = Color.White;
            button1.Location = new Point(1214, 767);
            button1.Name = "button1";
            button1.Size = new Size(230, 40);
            button1.TabIndex = 21;
            button1.Text = "Activate Pro Version";
            button1.UseVisualStyleBackColor = false;
            button1.Click += button1_Click;
            // 
            // activate
            // 
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = SystemColors.ControlLightLight;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(1463, 812);
            ControlBox = false;
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "activate";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += activate_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private TextBox txtfname;
        private TextBox txtlname;
        private TextBox txtemailid;
        private TextBox txtcontact;
        private TextBox txtreg;
        private Button btnactivate;
        private Button btncancel;
        private Panel panel1;
        private Button button1;
    }
}
