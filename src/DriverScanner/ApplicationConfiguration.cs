namespace DriverScanner
{
    /// <summary>
    ///  Bootstrap of the application configuration, as the Windows Forms project template
    ///  generates it; high DPI mode is not available on .NET Framework.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
