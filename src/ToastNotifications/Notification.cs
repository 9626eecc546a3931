using System;
using System.Drawing;
using System.Windows.Forms;

namespace ToastNotifications;

/// <summary>
/// Toast form in the bottom-right corner of the screen with a title and a body. It closes after
/// its timeout in seconds; a timeout of -1 keeps it open until the user closes it.
/// </summary>
public class Notification : Form
{
    private readonly Label lblTitle = new Label();
    private readonly Label lblBody = new Label();
    private readonly System.Windows.Forms.Timer lifeTimer = new System.Windows.Forms.Timer();

    public Notification(string title, string body, int duration, FormAnimator.AnimationMethod animation, FormAnimator.AnimationDirection direction)
    {
        lblTitle.Text = title;
        lblTitle.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        lblTitle.Dock = DockStyle.Top;
        lblBody.Text = body;
        lblBody.Dock = DockStyle.Fill;
        Controls.Add(lblBody);
        Controls.Add(lblTitle);

        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        TopMost = true;
        StartPosition = FormStartPosition.Manual;
        Size = new Size(320, 120);
        Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - Width, Screen.PrimaryScreen.WorkingArea.Bottom - Height);

        if (duration > 0)
        {
            lifeTimer.Interval = duration * 1000;
            lifeTimer.Tick += (s, e) => Close();
            Shown += (s, e) => lifeTimer.Start();
        }
        // The animator hooks the form's Load and FormClosing, so the form keeps it alive.
        new FormAnimator(this, animation, direction, 500);
    }
}
