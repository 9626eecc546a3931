/*
 * Builds a home screen that shows a driver summary and system details, and starts driver updates.
 * On load, syscleandata reads a stored outdated-driver count from the local SQLite table
 * txnsystemmaster and counts every signed PnP driver through WMI. Newhome_Load then fills the
 * labels with OS, machine, processor and model details. The form is hosted by either of two parent
 * forms, and the scan button swaps the host's panel for a DiagonisNew form. The update button
 * posts the machine's MAC addresses to a licensing service and acts on the returned status and
 * message. It may show a notice, or it may run a Windows update pass through WindowsUpdateHelper
 * and record it.
 */
using DriverScanner.UTIL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using ToastNotifications;
using Newtonsoft.Json;
using Microsoft.Win32;

namespace DriverScanner
{
    public partial class Newhome : Form
    {
        /// <summary>
        /// Only one of mainForm and overview is set, depending on which constructor ran;
        /// btnscan_Click uses mainForm's panel when it is non-null and otherwise overview's.
        /// </summary>
        private MainForm mainForm;
        private Overview overview;
        /// <summary>
        /// Holds the third column of the first txnsystemmaster row; it stays 0 when the table is
        /// empty, so lbluptodate then shows the full driver count.
        /// </summary>
        int outdateddriver = 0;
        int totalDriverCount = 0;

        public Newhome(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
            // String.Replace is case-sensitive, so both spellings of the executable name are
            // mapped; for example, C:\App\DriverScanner.exe becomes C:\App\Image\S1.png.
            // Image.FromFile throws if the file is missing, which aborts construction.
            Image img = Image.FromFile(Application.ExecutablePath.Replace("DriverScanner.exe", "Image\\S1.png").Replace("DriverScanner.EXE", "Image\\S1.png"));
            // ResizeImage draws into a new Bitmap sized to the whole form, so the returned image
            // does not depend on the file-backed one. Disposing the file-backed image here
            // releases the lock that Image.FromFile holds on the file.
            using (Image original = img) img = ResizeImage(original, this.Width, this.Height);
             // Resize image to match form size; the file's image is released

            panel1.BackgroundImage = img;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Chains to the main constructor with a null MainForm, so layout and background are built
        /// the same way and only the host reference differs.
        /// </summary>
        public Newhome(Overview overview) : this((MainForm)null)
        {
            this.overview = overview;
        }
        /// <summary>
        /// Stretches the source to exactly width by height, so the aspect ratio is not kept. The
        /// caller owns the returned bitmap.
        /// </summary>
        private Image ResizeImage(Image image, int width, int height)
        {
            var destImage = new Bitmap(width, height);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.DrawImage(image, 0, 0, width, height);
            }

            return destImage;
        }
        public void syscleandata()
        {
            using (SQLiteConnection myconnection = new SQLiteConnection(Util.connectionString))
            {
                myconnection.Open();
                try
                {
                    SQLiteDataAdapter mylistdata = new SQLiteDataAdapter("SELECT * FROM txnsystemmaster", myconnection);
                    DataTable masterTable = new DataTable();

                    mylistdata.Fill(masterTable);
                    if (masterTable.Rows.Count > 0)
                    {
                        // Column index 2 of the first row is treated as the outdated count, both
                        // for display and for the subtraction below.
                        lblstatus.Text = masterTable.Rows[0][2].ToString() +
                                            "  Out-of-date drivers found ";
                        // Convert.ToInt16 throws for non-numeric or out-of-range values, and the
                        // catch below reports that in a message box.
                        outdateddriver = Convert.ToInt16(masterTable.Rows[0][2]);
                    }
                    using ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPSignedDriver");
                    using ManagementObjectCollection drivers = searcher.Get();

                    foreach (ManagementObject result in drivers)
                    {
                        // Each driver object that WMI returns adds one to the running total.
                        totalDriverCount++;
                    }
                    // For example, 250 drivers with 12 marked outdated shows "238".
                    lbluptodate.Text = (totalDriverCount - outdateddriver).ToString();


                }

                catch (Exception ex)
                {
                    // Labels already set before the failure keep their new text.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void Newhome_Load(object sender, EventArgs e)
        {
            // Runs first so the driver counts are on screen before the slower hardware queries
            // run.
            syscleandata();

            label5.Text = Environment.OSVersion.ToString();
            label1.Text = Environment.MachineName;
            Console.WriteLine("OS Architecture: " + (Environment.Is64BitOperatingSystem ? "64-bit" : "32 - bit"));

            DriveInfo[] drives = DriveInfo.GetDrives();

            ulong totalSize = 0;
            foreach (DriveInfo drive in drives)
            {
                if (drive.IsReady)
                {
                    // Drives that are not ready, such as an empty optical drive, throw on
                    // TotalSize, so only ready drives are summed.
                    totalSize += (ulong)drive.TotalSize;
                }
            }
            // Converts bytes to GiB; for example, 512000000000 bytes gives about 476.8.
            double totalSizeGB = (double)totalSize / (1024 * 1024 * 1024);
            Console.WriteLine("\nProcessor Information:");
            ManagementObjectSearcher processorSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            foreach (ManagementObject processor in processorSearcher.Get())
            {
                // If several processors are returned, the label ends with the last one's name.
                label8.Text = processor["Name"].ToString();
            }

            // Get GPU details
            ManagementObjectSearcher gpuSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");

            foreach (ManagementObject gpu in gpuSearcher.Get())
            {
                string gpuName = gpu["Caption"]?.ToString();

                if (gpu["AdapterRAM"] != null)
                {
                    // AdapterRAM is in bytes; for example, 4294967296 becomes "4096 MB".
                    string vram = $"{Convert.ToInt64(gpu["AdapterRAM"]) / 1024 / 1024} MB";
                }
            }
            string computerModel = string.Empty;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem");

                foreach (ManagementObject obj in searcher.Get())
                {
                    // Only the first Win32_ComputerSystem instance is used. A null Model throws
                    // here and is reported by the catch below.
                    computerModel = obj["Model"].ToString();

                    label2.Text = computerModel;
                    break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred while retrieving the computer model: " + ex.Message);
            }


        }
        /// <summary>
        /// The button starts hidden in the designer. DiagonisNew must be made non-top-level before
        /// it can be added as a child control, and docking it to fill makes it take over the
        /// cleared panel. If neither host is set, the resulting exception is only written to the
        /// console.
        /// </summary>
        private void btnscan_Click(object sender, EventArgs e)
        {
            try
            {
                Panel panelcontainer = mainForm != null ? mainForm.panelcontainer : overview.panelcontainer;
                panelcontainer.Controls.Clear();
                var diagonisNew = new DiagonisNew();
                diagonisNew.TopLevel = false;
                diagonisNew.FormBorderStyle = FormBorderStyle.None;
                diagonisNew.Dock = DockStyle.Fill;
                panelcontainer.Controls.Add(diagonisNew);
                diagonisNew.Show();
            }
            catch (Exception EX)
            {
                Console.WriteLine(EX.Message);
            }
        }

        private void btnupdatedriver_Click(object sender, EventArgs e)
        {
            // The MAC string is posted as-is, including its trailing newlines.
            string macAddress = GetMacAddresses();
            string url = "https://licensing.example/api/Time-Check";
            if (macAddress != null)
            {
                using (var httpClient = new HttpClient())
                {
                    var values = new Dictionary<string, string>
                    {
                        { "mac", macAddress },
                    };

                    var content = new FormUrlEncodedContent(values);

                    try
                    {
                        // Blocks on .Result until the service answers, so the form does not
                        // respond during the request.
                        var response = httpClient.PostAsync(url, content).Result;
                        string responseContent = response.Content.ReadAsStringAsync().Result;
                        var data = JsonConvert.DeserializeObject<MyObject>(responseContent);
                        string status = data.status;
                        string message = data.message;

                        int remaingTrails = System.Convert.ToInt32("15");
                        
                        // The three status checks are independent ifs, and the two 200 branches
                        // match only these exact message strings; any other response shows
                        // nothing.
                        if(status == "400")
                        {
                            MessageBox.Show("Your trail version have expired...Please activate full version to get all facilities of software!!!", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        }
                        if (status == "200" && message == "Your 15 days free trial version!")
                        {
                            MessageBox.Show("Please activate full version to update all outdated drivers!!!", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        }
                        if (status == "200" && message == "Your subscription has not expired!")
                        {
                            using (SQLiteConnection myconnection = new SQLiteConnection(Util.connectionString))
                            {
                                myconnection.Open();

                                try
                                {
                                    // Any row in updatedriver sends control to the up-to-date
                                    // branch; only the first row's second column is read.
                                    using (var command = new SQLiteCommand("SELECT * FROM updatedriver", myconnection))
                                    {
                                        using (var adapter = new SQLiteDataAdapter(command))
                                        {
                                            DataTable rrr = new DataTable();
                                            adapter.Fill(rrr);

                                            if (rrr.Rows.Count > 0)
                                            {
                                                string scandate = rrr.Rows[0][1].ToString();

                                                MessageBox.Show("Your System upto date !!!", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                            }
                                            else
                                            {
                                                    // The helper receives lblmsg. Updates are checked
                                                    // first and then downloaded and installed, in that
                                                    // order.
                                                    WindowsUpdateHelper windowsUpdateHelper = new WindowsUpdateHelper(lblmsg); // Create a new instance of the helper class

                                                    // Check for updates
                                                    windowsUpdateHelper.CheckForUpdates();

                                                    // Download and install updates
                                                    windowsUpdateHelper.DownloadAndInstallUpdates();

                                                string updatedownload = "True";
                                                // Stored as day/month/year with a 24-hour time.
                                                string cdate = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                                                Util.updatedriver(updatedownload, cdate);

                                                Util.UpdateCleaner("0");
                                            }
                                        }
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    MessageBox.Show(Ex.Message);
                                }
                            }
                        }
                    }
                    catch (Exception Ex1)
                    {
                        // Any failure in the request, in reading the body or in deserializing,
                        // including a null result, ends up here with the same internet message.
                        MessageBox.Show("Please connect to internet...try again !!!", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                Console.WriteLine("Unable to retrieve MAC address.");
            }
            
        }
        /// <summary>
        /// Each interface that is up and is neither loopback nor tunnel adds its address as
        /// colon-separated hex plus a newline. For example, bytes 00 1A 2B 3C 4D 5E give
        /// "00:1A:2B:3C:4D:5E". The result is an empty string when no interface qualifies.
        /// </summary>
        private string GetMacAddresses()
        {
            string macAddrs = "";
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only consider network interfaces that are up and not loopback or tunnel
                if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                    networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    string macAddr = BitConverter.ToString(networkInterface.GetPhysicalAddress().GetAddressBytes()).Replace("-", ":");
                    macAddrs += macAddr + Environment.NewLine;
                }
            }
            return macAddrs;
        }
        /// <summary>
        /// Receives the licensing response through JsonConvert, which matches properties by name;
        /// only status and message are read in this form.
        /// </summary>
        public class MyObject
        {
            public string status { get; set; }
            public string message { get; set; }

            public string years { get; set; }

            public string months { get; set; }
            public string days { get; set; }
            public int remaining_years { get; set; }
            public int remaining_months { get; set; }
            public int remaining_days { get; set; }
        }
    }
}
