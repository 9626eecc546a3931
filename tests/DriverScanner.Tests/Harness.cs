/*
 * Sets up, once per test process, everything the tests share, and resets part of it before each
 * test. The static constructor checks how the runner was started and rebuilds Virus1.db from
 * Virus1.sql. It then moves into a working folder of its own and hooks both Application.Idle and a
 * 50 ms timer to answer message boxes and save dialogs. Each test's constructor resets the answers
 * and empties three tables, and Dispose closes every open form. The helpers read private fields
 * and call protected On methods by reflection, so tests can drive forms as a user would. Parallel
 * runs are switched off because Messages, Answer, SaveAs, the current directory and the database
 * are shared statics.
 */
using System.Data.SQLite;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DriverScanner.Tests
{
    /// <summary>
    /// What every test stands on, set up once: the runner's path ends in DriverScanner.exe with the
    /// Image files beside it, a fresh Virus1.db there, a working folder of the test run's own, and
    /// every MessageBox answered with <see cref="Answer"/> and recorded in <see cref="Messages"/>.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// Each answered box adds one entry in the order the boxes were shown; every test's
        /// constructor clears the list.
        /// </summary>
        public static readonly List<(string Text, string Caption)> Messages = new List<(string, string)>();
        public static DialogResult Answer = DialogResult.OK;
        /// <summary>The file name the next save dialog is given, as a user types it and clicks Save.</summary>
        public static string SaveAs;
        /// <summary>
        /// The GUID suffix gives each test run a folder of its own.
        /// </summary>
        private static readonly string WorkDir = Path.Combine(Path.GetTempPath(), "DriverScanner.Tests." + Guid.NewGuid().ToString("N"));

        static AppTest()
        {
            // Throwing here fails type initialization, so every test in the run fails with this
            // message.
            if (!Application.ExecutablePath.EndsWith("DriverScanner.exe"))
            {
                throw new InvalidOperationException("Run the tests through harness/DriverScanner.exe, not " + Application.ExecutablePath);
            }
            // The database is deleted and recreated so that each run starts from only what
            // Virus1.sql creates.
            File.Delete(Util.dbpath);
            using (var connection = new SQLiteConnection("Data Source=" + Util.dbpath + ";Version=3;"))
            {
                connection.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Virus1.sql")), connection).ExecuteNonQuery();
            }
            Directory.CreateDirectory(WorkDir);
            // From here on, relative paths such as unmatchedData.xml resolve inside WorkDir.
            Environment.CurrentDirectory = WorkDir;
            // Idle fires whenever the loop empties, which covers boxes shown while DoEvents runs
            // in Pump or Open.
            Application.Idle += (s, e) => AnswerMessageBoxes();
            // A MessageBox shown from a continuation inside Pump gets no Idle: a timer answers it.
            var answerer = new System.Windows.Forms.Timer { Interval = 50 };
            // A Windows Forms timer ticks on the thread that pumps messages, so the answering
            // still happens on the UI thread.
            answerer.Tick += (s, e) => AnswerMessageBoxes();
            answerer.Start();
        }

        protected AppTest()
        {
            Messages.Clear();
            Answer = DialogResult.OK;
            SaveAs = null;
            // Only these three tables are emptied; other tables such as txnpassword keep their
            // rows between tests.
            Sql("DELETE FROM txnsystemmaster; DELETE FROM updatedriver; DELETE FROM txndriverversion1;");
            File.Delete("unmatchedData.xml");
            DiagonisNew.DataStorage.UnmatchedDataTable = null;
        }

        public virtual void Dispose()
        {
            // The list is copied first because disposing a form removes it from OpenForms during
            // the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is Overview)
                {
                    Get<NotifyIcon>(form, "notifyIcon")?.Dispose();
                }
                form.Dispose();
            }
            // A condition that is always false just runs the loop for 50 ms, so close and dispose
            // messages are handled before the next test.
            Pump(() => false, 50);
        }

        private static void AnswerMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Boxes are found by their internal type name. The DialogResult None check records
                // each box once, although both Idle and the timer call here, and setting
                // DialogResult closes the modal box.
                if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm" && form.Visible && form.DialogResult == DialogResult.None)
                {
                    Messages.Add((Get<string>(form, "msgbox_text"), form.Text));
                    form.DialogResult = Answer;
                }
                else if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && form.Visible && SaveAs != null)
                {
                    var dialog = Get<FileDialog>(form, "owner");
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = SaveAs;
                    // SaveAs is cleared before the click so a later dialog is not given the same
                    // name.
                    SaveAs = null;
                    Get<Button>(dialog, "openSaveButton").PerformClick();
                }
            }
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 15000)
        {
            // The condition is checked after every DoEvents with 10 ms sleeps in between, and once
            // more after the deadline so a change during the last sleep still counts.
            var deadline = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < deadline)
            {
                Application.DoEvents();
                if (until())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return until();
        }

        public static void Sql(string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection(Util.connectionString))
            {
                connection.Open();
                var command = new SQLiteCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var connection = new SQLiteConnection(Util.connectionString))
            {
                connection.Open();
                return new SQLiteCommand(sql, connection).ExecuteScalar();
            }
        }

        public static T Get<T>(object target, string field)
        {
            // The loop climbs base types because GetField does not return private fields declared
            // on a base class; if no type has the field, a MissingFieldException naming the
            // runtime type is thrown.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    return (T)info.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Raises an event of a control through its protected On method, as a user's action does.</summary>
        public static void Raise(object control, string onMethod, EventArgs args)
        {
            // The On method is matched on the runtime type of args, so a DataGridViewCellEventArgs
            // selects OnCellContentClick(DataGridViewCellEventArgs).
            control.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        public static void Click(Control control) => Raise(control, "OnClick", EventArgs.Empty);

        public static void Tick(System.Windows.Forms.Timer timer) => Raise(timer, "OnTick", EventArgs.Empty);

        /// <summary>The page that the shell shows in its panelcontainer.</summary>
        public static Form Page(Control shell) => Get<Panel>(shell, "panelcontainer").Controls.OfType<Form>().SingleOrDefault();

        public static T Open<T>(T form) where T : Form
        {
            form.Show();
            // One DoEvents lets Load and the first queued messages run before the test reads any
            // control.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The variable is read again on every access.
        /// </summary>
        public static string StubState => Environment.GetEnvironmentVariable("DRIVERSCANNER_STUB_STATE");
    }
}
