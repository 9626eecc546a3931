/*
 * Shows a full-size picture with invisible buttons laid over it, each of which opens the same web
 * address in the default browser. The picture is loaded from an Image folder beside the executable
 * and rescaled to the form's size, which needs the panel that InitializeComponent creates. The
 * activate button also replaces the content of the hosting Overview form's panel with an activate
 * form and hides this one.
 */
using System.Diagnostics;

namespace DriverScanner
{
    public class mytool : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Button btnactivatepro;
        private Button button1;
        private Button button6;
        private Button button5;
        private Button button4;
        private Button button3;
        private Button button2;

        public mytool()
        {
            InitializeComponent();

            // Set the background image with scaling to cover the entire form
            Image backgroundImage = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\SolviLin01.png").Replace("DriverScanner.EXE", "Image\\SolviLin01.png"));
            // Image.FromFile keeps the file locked until the image is disposed, so the original is
            // copied into a new bitmap and then released.
            using (Image original = backgroundImage) backgroundImage = ResizeImage(original, this.Width, this.Height);
            panel1.BackgroundImage = backgroundImage;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
        }
        /// <summary>
        /// Stretches the whole image into a new bitmap of exactly width by height without keeping
        /// its aspect ratio; the caller owns the returned bitmap.
        /// </summary>
        private Image ResizeImage(Image image, int width, int height)
        {
            Bitmap bmp = new(width, height);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                gr.DrawImage(image, 0, 0, width, height);
            }
            return bmp;
        }

        private void btnactivatepro_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "https://www.vendor.example/", UseShellExecute = true });

                try
                {
                    // ParentForm must be an Overview; if it is not, or is null, the cast or the
                    // member access throws, the inner catch only logs it, and the form is still
                    // hidden.
                    Overview parentForm = (Overview)this.ParentForm;
                    parentForm.panelcontainer.Controls.Clear();

                    activate childForm = new activate();
                    // A Form must stop being top-level before it can be added to another control's
                    // collection.
                    childForm.TopLevel = false;
                    childForm.FormBorderStyle = FormBorderStyle.None;
                    childForm.Dock = DockStyle.Fill; // Ensure the child form fills the parent panel
                    parentForm.panelcontainer.Controls.Add(childForm);
                    childForm.Show(); // Show the child form within the panel
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                this.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening website: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// All six picture buttons do the same thing; a failure to start the browser is only
        /// written to the console.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "https://www.vendor.example/", UseShellExecute = true });

            }
            catch (Exception EX)
            {
                Console.WriteLine(EX.Message);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "https://www.vendor.example/", UseShellExecute = true });

            }
            catch (Exception EX)
            {
                Console.WriteLine(EX.Message);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "https://www.vendor.example/", UseShellExecute = true });

            }
            catch (Exception EX)
            {
                Console.WriteLine(EX.Message);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "https://www.vendor.example/", UseShellExecute = true });

            }
            catch (Exception EX)
            {
                Console.WriteLine(EX.Message);
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "https://www.vendor.example/", UseShellExecute = true });

            }
            catch (Exception EX)
            {
                Console.WriteLine(EX.Message);
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = "https://www.vendor.example/", UseShellExecute = true });

            }
            catch (Exception EX)
            {
                Console.WriteLine(EX.Message);
            }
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
            button6 = new Button();
            button5 = new Button();
            button4 = new Button();
            button3 = new Button();
            button2 = new Button();
            button1 = new Button();
            btnactivatepro = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackgroundImageLayout = ImageLayout.None;
            panel1.Controls.Add(button6);
            panel1.Controls.Add(button5);
            panel1.Controls.Add(button4);
            panel1.Controls.Add(button3);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(btnactivatepro);
            panel1.Location = new Point(16, 5);
            panel1.Name = "panel1";
            panel1.Size = new Size(1465, 825);
            panel1.TabIndex = 0;
            // 
            // button6
            // 
            button6.BackColor = Color.Transparent;
            button6.FlatAppearance.BorderSize = 0;
            button6.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button6.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button6.FlatStyle = FlatStyle.Flat;
            button6.Location = new Point(1222, 618);
            button6.Name = "button6";
            button6.Size = new Size(140, 45);
            button6.TabIndex = 22;
            button6.UseVisualStyleBackColor = false;
            button6.Click += button6_Click;
            // 
            // button5
            // 
            button5.BackColor = Color.Transparent;
            button5.FlatAppearance.BorderSize = 0;
            button5.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button5.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button5.FlatStyle = FlatStyle.Flat;
            button5.Location = new Point(1222, 520);
            button5.Name = "button5";
            button5.Size = new Size(140, 45);
            button5.TabIndex = 21;
            button5.UseVisualStyleBackColor = false;
            button5.Click += button5_Click;
            // 
            // button4
            // 
            button4.BackColor = Color.Transparent;
            button4.FlatAppearance.BorderSize = 0;
            button4.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button4.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button4.FlatStyle = FlatStyle.Flat;
            button4.Location = new Point(1222, 420);
            button4.Name = "button4";
            button4.Size = new Size(140, 45);
            button4.TabIndex = 20;
            button4.UseVisualStyleBackColor = false;
            button4.Click += button4_Click;
            // 
            // button3
            // 
            button3.BackColor = Color.Transparent;
            button3.FlatAppearance.BorderSize = 0;
            button3.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button3.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button3.FlatStyle = FlatStyle.Flat;
            button3.Location = new Point(1222, 319);
            button3.Name = "button3";
            button3.Size = new Size(140, 45);
            button3.TabIndex = 19;
            button3.UseVisualStyleBackColor = false;
            button3.Click += button3_Click;
            // 
            // button2
            // 
            button2.BackColor = Color.Transparent;
            button2.FlatAppearance.BorderSize = 0;
            button2.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button2.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Location = new Point(1222, 221);
            button2.Name = "button2";
            button2.Size = new Size(140, 45);
            button2.TabIndex = 18;
            button2.UseVisualStyleBackColor = false;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.BackColor = Color.Transparent;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Location = new Point(1222, 122);
            button1.Name = "button1";
            button1.Size = new Size(140, 45);
            button1.TabIndex = 17;
            button1.UseVisualStyleBackColor = false;
            button1.Click += button1_Click;
            // 
            // btnactivatepro
            // 
            btnactivatepro.BackColor = Color.Transparent;
            btnactivatepro.FlatAppearance.BorderSize = 0;
            btnactivatepro.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnactivatepro.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnactivatepro.FlatStyle = FlatStyle.Flat;
            btnactivatepro.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnactivatepro.ForeColor = Color.White;
            btnactivatepro.Location = new Point(1176, 764);
            btnactivatepro.Name = "btnactivatepro";
            btnactivatepro.Size = new Size(234, 46);
            btnactivatepro.TabIndex = 16;
            btnactivatepro.Text = "Activate Pro Version";
            btnactivatepro.UseVisualStyleBackColor = false;
            btnactivatepro.Click += btnactivatepro_Click;
            // 
            // mytool
            // 
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(1500, 835);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "mytool";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "mytool";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
