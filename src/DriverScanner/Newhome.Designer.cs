namespace DriverScanner
{
    partial class Newhome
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
            panel1 = new System.Windows.Forms.Panel();
            lblmsg = new System.Windows.Forms.Label();
            btnupdatedriver = new System.Windows.Forms.Button();
            btnscan = new System.Windows.Forms.Button();
            lbluptodate = new System.Windows.Forms.Label();
            lblignore = new System.Windows.Forms.Label();
            lblstatus = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            panel1.Controls.Add(lblmsg);
            panel1.Controls.Add(btnupdatedriver);
            panel1.Controls.Add(btnscan);
            panel1.Controls.Add(lbluptodate);
            panel1.Controls.Add(lblignore);
            panel1.Controls.Add(lblstatus);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(label5);
            panel1.Location = new System.Drawing.Point(-1, -8);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1100, 730);
            panel1.TabIndex = 0;
            // 
            // lblmsg
            // 
            lblmsg.AutoSize = true;
            lblmsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblmsg.Font = new System.Drawing.Font("Palatino Linotype", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblmsg.ForeColor = System.Drawing.Color.OrangeRed;
            lblmsg.Location = new System.Drawing.Point(328, 493);
            lblmsg.Name = "lblmsg";
            lblmsg.Size = new System.Drawing.Size(0, 37);
            lblmsg.TabIndex = 16;
            // 
            // btnupdatedriver
            // 
            btnupdatedriver.BackColor = System.Drawing.Color.Transparent;
            btnupdatedriver.FlatAppearance.BorderSize = 0;
            btnupdatedriver.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnupdatedriver.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnupdatedriver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnupdatedriver.Location = new System.Drawing.Point(328, 402);
            btnupdatedriver.Name = "btnupdatedriver";
            btnupdatedriver.Size = new System.Drawing.Size(290, 61);
            btnupdatedriver.TabIndex = 15;
            btnupdatedriver.UseVisualStyleBackColor = false;
            btnupdatedriver.Click += new System.EventHandler(btnupdatedriver_Click);
            // 
            // btnscan
            // 
            btnscan.BackColor = System.Drawing.Color.Transparent;
            btnscan.FlatAppearance.BorderSize = 0;
            btnscan.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnscan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnscan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnscan.Location = new System.Drawing.Point(656, 386);
            btnscan.Name = "btnscan";
            btnscan.Size = new System.Drawing.Size(164, 34);
            btnscan.TabIndex = 9;
            btnscan.UseVisualStyleBackColor = false;
            btnscan.Visible = false;
            btnscan.Click += new System.EventHandler(btnscan_Click);
            // 
            // lbluptodate
            // 
            lbluptodate.BackColor = System.Drawing.SystemColors.ControlLightLight;
            lbluptodate.Font = new System.Drawing.Font("Palatino Linotype", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbluptodate.ForeColor = System.Drawing.SystemColors.ControlText;
            lbluptodate.Location = new System.Drawing.Point(244, 346);
            lbluptodate.Name = "lbluptodate";
            lbluptodate.Size = new System.Drawing.Size(102, 30);
            lbluptodate.TabIndex = 8;
            lbluptodate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblignore
            // 
            lblignore.BackColor = System.Drawing.SystemColors.ControlLightLight;
            lblignore.Font = new System.Drawing.Font("Palatino Linotype", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblignore.ForeColor = System.Drawing.SystemColors.ControlText;
            lblignore.Location = new System.Drawing.Point(244, 308);
            lblignore.Name = "lblignore";
            lblignore.Size = new System.Drawing.Size(102, 30);
            lblignore.TabIndex = 7;
            lblignore.Text = "0";
            lblignore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblstatus
            // 
            lblstatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
            lblstatus.Font = new System.Drawing.Font("Palatino Linotype", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblstatus.ForeColor = System.Drawing.SystemColors.ControlText;
            lblstatus.Location = new System.Drawing.Point(244, 270);
            lblstatus.Name = "lblstatus";
            lblstatus.Size = new System.Drawing.Size(102, 30);
            lblstatus.TabIndex = 1;
            lblstatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label2.Font = new System.Drawing.Font("Palatino Linotype", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(581, 234);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(370, 25);
            label2.TabIndex = 6;
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label1.Font = new System.Drawing.Font("Palatino Linotype", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(581, 262);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(370, 25);
            label1.TabIndex = 5;
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label8.Font = new System.Drawing.Font("Palatino Linotype", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new System.Drawing.Point(581, 324);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(440, 25);
            label8.TabIndex = 4;
            // 
            // label5
            // 
            label5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label5.Font = new System.Drawing.Font("Palatino Linotype", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new System.Drawing.Point(581, 293);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(370, 25);
            label5.TabIndex = 1;
            // 
            // Newhome
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1103, 718);
            ControlBox = false;
            Controls.Add(panel1);
            Name = "Newhome";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Load += new System.EventHandler(Newhome_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbluptodate;
        private System.Windows.Forms.Label lblignore;
        private System.Windows.Forms.Label lblstatus;
        private System.Windows.Forms.Button btnscan;
        private System.Windows.Forms.Button btnupdatedriver;
        private System.Windows.Forms.Label lblmsg;
    }
}
