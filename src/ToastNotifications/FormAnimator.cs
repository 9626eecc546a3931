using System;
using System.Windows.Forms;

namespace ToastNotifications;

/// <summary>
/// Animates a form through the Win32 AnimateWindow call when it loads and when it closes; the
/// enum values are that call's flags.
/// </summary>
public class FormAnimator
{
    public enum AnimationMethod
    {
        Slide = 0x40000
    }

    public enum AnimationDirection
    {
        Up = 0x8
    }

    private const int AW_HIDE = 0x10000;
    private const int AW_ACTIVATE = 0x20000;

    private readonly Form form;
    private readonly int flags;
    private readonly int duration;

    public FormAnimator(Form form, AnimationMethod method, AnimationDirection direction, int duration)
    {
        this.form = form;
        this.flags = (int)method | (int)direction;
        this.duration = duration;
        form.Load += Form_Load;
        form.FormClosing += Form_FormClosing;
    }

    private void Form_Load(object sender, EventArgs e)
    {
        NativeMethods.AnimateWindow(form.Handle, duration, AW_ACTIVATE | flags);
    }

    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        NativeMethods.AnimateWindow(form.Handle, duration, AW_HIDE | flags);
    }
}
