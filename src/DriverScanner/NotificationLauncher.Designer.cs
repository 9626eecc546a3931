namespace DriverScanner
{
    partial class NotificationLauncher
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
            SuspendLayout();
            // 
            // NotificationLauncher
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Name = "NotificationLauncher";
            Text = "NotificationLauncher";
            Load += new System.EventHandler(NotificationLauncher_Load);
            ResumeLayout(false);
        }
    }
}
