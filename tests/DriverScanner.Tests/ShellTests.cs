/*
 * Drives the Overview shell: its start-up trial popup, its trial and push timers raised by hand,
 * its page buttons, the activation form hosted in panelcontainer, tray minimise and restore, and
 * the older MainForm's exit. Popups are counted through Application.OpenForms, message boxes
 * through the harness's Messages list, and queued push messages through push-queue.json in the
 * DRIVERSCANNER_STUB_STATE folder. Tests that call Started wait for the load-time popup before
 * acting; the others open the shell and act at once.
 */
namespace DriverScanner.Tests
{
    public class ShellTests : AppTest
    {
        /// <summary>
        /// A new list is taken on each call, so a count reflects the forms open at that moment.
        /// </summary>
        private static List<DesignedPopupForm> Popups() => Application.OpenForms.OfType<DesignedPopupForm>().ToList();

        private static Overview Started()
        {
            var overview = Open(new Overview());
            // Load's trial check must bring up exactly one popup before the test goes on.
            Assert.True(Pump(() => Popups().Count == 1), "the trial check at load shows its popup");
            return overview;
        }

        [Fact]
        public void Start_ShowsTheOverviewPageTrayIconAndTheExpiredTrialPopup()
        {
            var overview = Started();

            Assert.IsType<Newhome>(Page(overview));
            Assert.NotNull(Get<Panel>(overview, "panel1").BackgroundImage);
            Assert.True(Get<NotifyIcon>(overview, "notifyIcon").Visible);
            // The expired-trial text is looked for among the labels of the popup's first child
            // control.
            Assert.Contains(Popups()[0].Controls[0].Controls.OfType<Label>(), l => l.Text == "Your 15 days free trial version has expired!");
            Assert.True(DesignedPopupForm.btnupgrade.Visible);
        }

        [Fact]
        public void TrialTimer_ChecksAgainAndShowsThePopupAgain()
        {
            var overview = Started();

            // The first popup stays open, so a second check must raise the count to 2.
            Tick(Get<System.Windows.Forms.Timer>(overview, "trialTimer"));

            Assert.True(Pump(() => Popups().Count == 2));
        }

        [Fact]
        public void PushTimer_ShowsTheQueuedMessageWithItsImage()
        {
            var overview = Started();
            string image;
            // A 3x2 PNG is base64-encoded into a data URI, and its size later proves that this
            // image is the one shown.
            using (var bitmap = new Bitmap(3, 2))
            using (var png = new MemoryStream())
            {
                bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                image = Convert.ToBase64String(png.ToArray());
            }
            File.WriteAllText(Path.Combine(StubState, "push-queue.json"), "[{\"mesg\": \"New drivers are out\", \"image\": \"data:image/png;base64," + image + "\"}]");

            Tick(Get<System.Windows.Forms.Timer>(overview, "_pushnotification"));

            Assert.True(Pump(() => Application.OpenForms.OfType<pushDesignedPopupForm>().Any()));
            var popup = Application.OpenForms.OfType<pushDesignedPopupForm>().Single();
            // InvokeRequired false means the popup was created on the test thread, whose loop Pump
            // runs.
            Assert.False(popup.InvokeRequired, "the popup belongs to the window's thread, whose loop runs it");
            Assert.Equal(new Size(3, 2), popup.Controls[0].BackgroundImage.Size);
            // After the message is shown, the queue file must be rewritten as an empty array.
            Assert.Equal("[]", File.ReadAllText(Path.Combine(StubState, "push-queue.json")));
        }

        [Theory]
        [InlineData("btnoverview", typeof(Newhome))]
        [InlineData("btndiagonis", typeof(DiagonisNew))]
        [InlineData("btnsecurity", typeof(SystemOptimizerForm))]
        [InlineData("btnbackup", typeof(Backuprestore))]
        [InlineData("btnsysteminfo", typeof(SystemInfo))]
        [InlineData("btnask", typeof(Support1))]
        public void EachPageButton_ShowsItsPageInTheShell(string button, Type page)
        {
            // A row is put in updatedriver before the shell opens.
            Sql("INSERT INTO updatedriver(updatevalue,date) VALUES ('True','01/01/2026 10:00:00')");
            var overview = Open(new Overview());

            Click(Get<Button>(overview, button));

            Assert.IsType(page, Page(overview));
            Assert.True(Page(overview).Visible);
            // The page must fill the panel's client area exactly.
            Assert.Equal(overview.panelcontainer.ClientRectangle, Page(overview).Bounds);
        }

        [Fact]
        public void UpdateDrivers_OnTheOverviewPage_IsRefusedByTheLicenceCheck()
        {
            // The catalogue is read before the click so it can be compared afterwards; an
            // unchanged file and no updatedriver rows show the refused click changed nothing.
            string catalogue = File.ReadAllText(Environment.GetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE"));
            var overview = Started();

            Click(Get<Button>(Page(overview), "btnupdatedriver"));

            Assert.Equal(("Your trail version have expired...Please activate full version to get all facilities of software!!!", "Info"), Messages.Single());
            Assert.Equal(catalogue, File.ReadAllText(Environment.GetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE")));
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM updatedriver"));
        }

        private static activate ActivatePage(Overview overview)
        {
            // As the "Activate Pro Version" buttons host it, after opening the vendor's site.
            var page = new activate { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
            // The panel is cleared first so Page finds only the activate form.
            overview.panelcontainer.Controls.Clear();
            overview.panelcontainer.Controls.Add(page);
            page.Show();
            return page;
        }

        private static void Fill(activate page, string fname, string lname, string contact, string key, string email)
        {
            Get<TextBox>(page, "txtfname").Text = fname;
            Get<TextBox>(page, "txtlname").Text = lname;
            Get<TextBox>(page, "txtcontact").Text = contact;
            Get<TextBox>(page, "txtreg").Text = key;
            Get<TextBox>(page, "txtemailid").Text = email;
        }

        [Fact]
        public void Activate_WithAKey_IsToldTheKeyIsIncorrectAndTheFieldsClear()
        {
            var page = ActivatePage(Started());
            Fill(page, "Ada", "Lovelace", "5550100", "ABCD-1234", "ada@example.com");

            Click(Get<Button>(page, "btnactivate"));

            // The key is rejected, and the key and email boxes must be emptied.
            Assert.Equal(("You have entered incorrect license key!!!", "Info"), Messages.Single());
            Assert.Equal("", Get<TextBox>(page, "txtreg").Text);
            Assert.Equal("", Get<TextBox>(page, "txtemailid").Text);
        }

        [Theory]
        [InlineData("", "Lovelace", "5550100", "K", "ada@example.com", "Please enter first name!!!")]
        [InlineData("Ada", "Lovelace", " ", "K", "ada@example.com", "Please enter contact number!!!")]
        [InlineData("Ada", "Lovelace", "5550100", "", "ada@example.com", "Please enter License key!!!")]
        [InlineData("Ada", "Lovelace", "5550100", "K", "ada@example", "Invalid email format !!! Enter valid email")]
        public void Activate_WithAFieldMissingOrWrong_SaysWhichAndKeepsTheFields(string fname, string lname, string contact, string key, string email, string message)
        {
            // Started is not used here, so the test does not wait for the trial popup.
            var page = ActivatePage(Open(new Overview()));
            Fill(page, fname, lname, contact, key, email);

            Click(Get<Button>(page, "btnactivate"));

            Assert.Equal(message, Messages.Single().Text);
            Assert.Equal("Lovelace", Get<TextBox>(page, "txtlname").Text);
        }

        [Fact]
        public void Activate_Cancel_BringsTheOverviewPageBackIntoTheShell()
        {
            var overview = Open(new Overview());
            var page = ActivatePage(overview);

            // Cancel must put a Newhome page back into the panel in place of the activate form.
            Click(Get<Button>(page, "btncancel"));

            Assert.IsType<Newhome>(Page(overview));
        }

        [Fact]
        public void VendorPages_CannotOpenABrowserHere_AndTheCodesOwnCatchTellsTheUser()
        {
            Started();

            // The static upgrade button is clicked directly; opening the browser fails and the
            // code's catch shows the error box.
            Click(DesignedPopupForm.btnupgrade);

            Assert.StartsWith("Error opening website: ", Messages.Single().Text);
        }

        [Fact]
        public void Tray_ClosingMinimisesToTheTray_OpenRestores_ExitEnds()
        {
            var overview = Open(new Overview());
            var menu = Get<ContextMenuStrip>(overview, "contextMenuStrip");
            var icon = Get<NotifyIcon>(overview, "notifyIcon");

            // Closing must not dispose the form: it leaves the taskbar and a balloon window
            // appears.
            overview.Close();
            Assert.False(overview.IsDisposed);
            Assert.False(overview.ShowInTaskbar);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "BalloonWindow");

            // The first menu item restores the window and the second ends the shell, which Pump
            // waits up to 5 s to see.
            menu.Items[0].PerformClick();
            Assert.Equal(FormWindowState.Normal, overview.WindowState);
            Assert.True(overview.ShowInTaskbar);

            menu.Items[1].PerformClick();
            Assert.True(Pump(() => overview.IsDisposed, 5000));
            // Mono raises Load again when ShowInTaskbar recreates the window, and that Load's tray
            // icon took the first one's place.
            icon.Dispose();
        }

        [Fact]
        public void OlderShell_EndsOnApplicationExit()
        {
            var shell = Open(new MainForm());

            // Application.Exit closes the open forms through the message loop, so Pump runs until
            // the shell is disposed or 5 s pass.
            Application.Exit();

            Assert.True(Pump(() => shell.IsDisposed, 5000));
        }
    }
}
