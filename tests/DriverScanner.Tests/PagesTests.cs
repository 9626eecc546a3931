/*
 * Each test opens a new Overview shell, clicks one of its page buttons and works on the form that
 * lands in panelcontainer. The tests raise timer ticks and clicks by hand, then check labels,
 * message boxes and what reached the support desk. The support tests look for
 * support-requests.json in the folder named by DRIVERSCANNER_STUB_STATE; the hardware tests read a
 * JSON inventory named by DRIVERSCANNER_WMI_INVENTORY.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace DriverScanner.Tests
{
    public class PagesTests : AppTest
    {
        /// <summary>
        /// A field initializer runs before the base constructor, so the shell is opened before
        /// Messages and the tables are reset.
        /// </summary>
        private readonly Overview overview = Open(new Overview());

        private Form Show(string button)
        {
            Click(Get<Button>(overview, button));
            return Page(overview);
        }

        [Fact]
        public void PcCleaner_ShowsCpuAndRamUse_AndOptimizes()
        {
            var page = Show("btnsecurity");
            Thread.Sleep(200);

            // The tick is raised directly rather than waiting for the timer's interval, so one
            // reading is taken at a known point.
            Tick(Get<System.Windows.Forms.Timer>(page, "monitorTimer"));

            // For example, "CPU Usage: 12.5%" captures 12.5, which must lie between 0 and 100.
            var cpu = Regex.Match(Get<Label>(page, "lblCPU").Text, @"^CPU Usage: ([\d.]+)%$");
            Assert.True(cpu.Success, Get<Label>(page, "lblCPU").Text);
            Assert.InRange(double.Parse(cpu.Groups[1].Value), 0, 100);
            // For example, "RAM Usage: 5.2 GB / 16 GB (32.5%)" captures 5.2 used and 16 total;
            // used must be at least 0.01 and no more than total.
            var ram = Regex.Match(Get<Label>(page, "lblRAM").Text, @"^RAM Usage: ([\d.]+) GB / ([\d.]+) GB \(([\d.]+)%\)$");
            Assert.True(ram.Success, Get<Label>(page, "lblRAM").Text);
            Assert.InRange(double.Parse(ram.Groups[1].Value), 0.01, double.Parse(ram.Groups[2].Value));
            Assert.InRange(Get<ProgressBar>(page, "progressBarRAM").Value, 1, 100);

            Click(Get<Button>(page, "btnOptimize"));
            // Single means the click must show exactly one box.
            Assert.Equal(("✅ System optimization completed!", "Optimization"), Messages.Single());
        }

        [Fact]
        public void SystemInformation_ShowsTheMachinesHardware()
        {
            var page = Show("btnsysteminfo");

            // These strings must match the inventory file that DRIVERSCANNER_WMI_INVENTORY names.
            Assert.Equal("ASUSTeK COMPUTER INC. PRIME B460M-A", Get<Label>(page, "lblmotherboard").Text);
            Assert.Equal("Intel(R) Core(TM) i5-10400 CPU @ 2.90GHz | Cores: 6", Get<Label>(page, "lblprocessor").Text);
            Assert.Equal("16 GB", Get<Label>(page, "lblram").Text);
            Assert.Equal("All drives are OK", Get<Label>(page, "lbldrive").Text);
        }

        [Fact]
        public void SystemInformation_ReportsAFailingDrive_WhateverTheDrivesAfterIt()
        {
            string inventory = Environment.GetEnvironmentVariable("DRIVERSCANNER_WMI_INVENTORY");
            var machine = JObject.Parse(File.ReadAllText(inventory));
            // The failing drive comes first and a healthy one after it, so the label must keep the
            // failure rather than let a later drive overwrite it.
            machine["Win32_DiskDrive"] = JArray.Parse("[{\"Status\": \"Pred Fail\"}, {\"Status\": \"OK\"}]");
            string failing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(failing, machine.ToString());
            Environment.SetEnvironmentVariable("DRIVERSCANNER_WMI_INVENTORY", failing);
            try
            {
                Assert.Equal("A drive is Pred Fail", Get<Label>(Show("btnsysteminfo"), "lbldrive").Text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DRIVERSCANNER_WMI_INVENTORY", inventory);
                File.Delete(failing);
            }
        }

        private static void Fill(Form page, string subject, string message, string email)
        {
            Get<TextBox>(page, "txtsubject").Text = subject;
            Get<RichTextBox>(page, "txtmessage").Text = message;
            Get<TextBox>(page, "txtemail").Text = email;
        }

        [Theory]
        [InlineData(" ", "It fails", "ada@example.com", "Please select the Subject!!!")]
        [InlineData("Scan", "", "ada@example.com", "Please enter the message!!!")]
        [InlineData("Scan", "It fails", "ada@", "Invalid email format !!! Enter valid email")]
        public void Support_WithAFieldMissingOrWrong_SaysWhichAndSendsNothing(string subject, string message, string email, string told)
        {
            var page = Show("btnask");
            Fill(page, subject, message, email);

            Click(Get<Button>(page, "button1"));

            Assert.Equal(told, Messages.Single().Text);
            // No requests file means nothing reached the desk.
            Assert.False(File.Exists(Path.Combine(StubState, "support-requests.json")));
        }

        [Fact]
        public void Support_Request_IsStoredByTheDesk_WhoseAnswerIsShown_AndTheFormClears()
        {
            var page = Show("btnask");
            Fill(page, "Scan stops", "The scan stops at 40%", "ada@example.com");

            Click(Get<Button>(page, "button1"));

            // The last entry in the stored array is the request just sent.
            var stored = (JObject)JArray.Parse(File.ReadAllText(Path.Combine(StubState, "support-requests.json"))).Last;
            Assert.Equal("Scan stops", (string)stored["subject"]);
            Assert.Equal("The scan stops at 40%", (string)stored["mesg"]);
            Assert.Equal("ada@example.com", (string)stored["email"]);
            // The expected text uses the ticket number the desk stored, so the box must show the
            // desk's own answer.
            Assert.Equal(("Ticket #" + stored["ticket"] + " received: Scan stops", "Info"), Messages.Single());
            // An empty concatenation means all three fields were cleared.
            Assert.Equal("", Get<TextBox>(page, "txtsubject").Text + Get<RichTextBox>(page, "txtmessage").Text + Get<TextBox>(page, "txtemail").Text);
            // The file is removed so the validation tests, which require it to be absent, still
            // pass afterwards.
            File.Delete(Path.Combine(StubState, "support-requests.json"));
        }
    }
}
