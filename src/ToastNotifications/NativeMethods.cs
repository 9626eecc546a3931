/*
 * Declares Win32 entry points from user32 and gdi32 for reading and changing the foreground
 * window, animating a window as it is shown or hidden, and building a rounded-rectangle region.
 */
using System;
using System.Runtime.InteropServices;

namespace ToastNotifications;

internal static class NativeMethods
{
    #region Properties

    [DllImport("user32")]
    internal static extern IntPtr GetForegroundWindow();

    [DllImport("user32")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool AnimateWindow(IntPtr hWnd, int dwTime, int dwFlags);

    /// <summary>
    /// Returns a region handle; the last two arguments are the width and height of the ellipse that
    /// rounds each corner.
    /// </summary>
    [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
    internal static extern IntPtr CreateRoundRectRgn
       (
           int nLeftRect,
           int nTopRect,
           int nRightRect,
           int nBottomRect,
           int nWidthEllipse,
           int nHeightEllipse
       );

    #endregion
}
