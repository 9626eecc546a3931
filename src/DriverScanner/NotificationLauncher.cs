using System;
using System.Windows.Forms;
using ToastNotifications;



namespace DriverScanner
{
    public partial class NotificationLauncher : Form
    {
        public NotificationLauncher()
        {
            InitializeComponent();
            // The toast is shown from the constructor, before the form itself is displayed.
            ShowNotification();
        }

        private void NotificationLauncher_Load(object sender, EventArgs e)
        {

        }
        public static void ShowNotification()
        {
            int timeout;
            // Two hours is 7200 seconds, which parses as a whole number; a failed parse leaves 0,
            // which the check below turns into -1.
            int.TryParse(System.TimeSpan.FromHours(2).TotalSeconds.ToString(), out timeout);

            // Customize display timeout 
            //   =0  -> can only be closed by clicking the x
            //   =-1 -> indefinite timeout notification.
            if (timeout <= 0)
                timeout = -1;

            // Customize the animation method
            var animMethod = ToastNotifications.FormAnimator.AnimationMethod.Slide;

            // Customize the animation direction
            var animDirection = ToastNotifications.FormAnimator.AnimationDirection.Up;

            // Create notification runtime class
            Notification notification = new Notification(
                "Title",
                "Welcome",
                timeout, // timeout
                animMethod,
                animDirection);
            notification.Show();
        }
    }
}
