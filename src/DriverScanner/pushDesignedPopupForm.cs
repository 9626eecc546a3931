/*
 * Shows a borderless bottom-right popup with a caller-supplied background image, left blank when
 * null, and closes it after 18 seconds.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DriverScanner
{
    public class pushDesignedPopupForm : Form
    {
        private const int FixedWidth = 710;
        private const int FixedHeight = 540;
        public pushDesignedPopupForm(string message, Image image)
        {
            InitializeComponent(message, image);
        }

        private void InitializeComponent(string message, Image image)
        {
            Panel panel1;
            Label label1, label2;
            Button button1;
            PictureBox pictureBox2;

            panel1 = new Panel
            {
                Location = new Point(0, 0),
                Name = "panel1",
                Size = new Size(700, 529),
                TabIndex = 0,
                BackgroundImageLayout = ImageLayout.Stretch
            };

            label1 = new Label();
            label2 = new Label();
            button1 = new Button();
            pictureBox2 = new PictureBox();

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(FixedWidth, FixedHeight);
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Width, Screen.PrimaryScreen.WorkingArea.Height - Height);
            BackColor = SystemColors.ControlLightLight;

            pictureBox2.Size = new Size(800, 750);

            if (image != null)
            {
                panel1.BackgroundImage = image;
            }
            
            Controls.Add(panel1);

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
    }
}
