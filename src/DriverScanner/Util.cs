/*
 * Holds process-wide state that the forms share through static properties, and wraps the SQLite
 * database Virus1.db beside the executable. Each database helper opens its own connection for one
 * parameterised statement and shows any error in a message box instead of throwing. Passwords are
 * stored as salted PBKDF2 strings. selectpassword checks a typed password against every stored
 * one, keeps the matching stored value, and counts consecutive failures in loginAttempts.
 */
using System;
using System.Data;

using System.Management;
using Microsoft.Win32;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace DriverScanner
{
    static class Util
    {
        
        /// <summary>
        /// These static properties live for the whole process and start as null, so any form can
        /// read what another form set earlier.
        /// </summary>
        public static string systemdriverscan { get; set; }
        public static string provider { get; set; }
        public static string scanstatus { get; set; }
        public static string passwordinsert { get; set; }
        public static string selectedpassword { get; set; }
        /// <summary>
        /// The counts are nullable, so a value never set stays null rather than reading as zero.
        /// </summary>
        public static int? uptodatedriver { get; set; }
        public static int? outdateddriver { get; set; }
        public static int? totaldrivers { get; set; }
        public static string windetailsize { get; set; } = null;
        public static string systempdetailscount { get; set; } = null;
        public static string systempdetailsize { get; set; } = null;
        public static string windetailscount { get; set; } = null;
        public static string browsercache { get; set; } = null;
        public static string game { get; set; } = null;
        public static string picture { get; set; } = null;
        public static string unwanteditem { get; set; } = null;

        /// <summary>
        /// Uses the same executable-name rewrite as the image paths, so Virus1.db is expected
        /// beside DriverScanner.exe.
        /// </summary>
        public static string dbpath = Application.ExecutablePath.Replace(@"DriverScanner.exe", @"Virus1.db").Replace(@"DriverScanner.EXE", @"Virus1.db");
        public static string connectionString = "Data Source=" + dbpath + ";Version=3;Mode=ReadWrite;";



        /// <summary>
        /// Counts failed selectpassword calls since the last success. It is held only in memory, so
        /// a restart resets it.
        /// </summary>
        public static int loginAttempts = 0;



        /// <summary>
        /// Adds a new row on every call; UpdateCleaner later changes only rows whose paraname is
        /// CLEAN. The inner catch reports statement errors and the outer one reports failures to
        /// open the database.
        /// </summary>
        public static void Cleaner(String cleantype, String getvalue)
        {
            try
            {
                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();

                    using (var command = new SQLiteCommand("INSERT INTO txnsystemmaster(paraname,Value) VALUES (@paraname,@Value)", connection))
                    {
                        try
                        {
                            command.Parameters.AddWithValue("@paraname", cleantype);
                            command.Parameters.AddWithValue("@Value", getvalue);
                            command.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        /// <summary>
        /// Sets Value on every row whose paraname is CLEAN. With no such row it changes nothing and
        /// reports nothing, since the affected-row count is ignored. For example, after
        /// Cleaner("CLEAN", "5"), UpdateCleaner("8") turns that row's value into 8.
        /// </summary>
        public static void UpdateCleaner(String getvalue)
        {
            try
            {
                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();

                    using (var command = new SQLiteCommand("UPDATE txnsystemmaster SET Value = @Value WHERE paraname = @paraname", connection))
                    {
                        try
                        {
                            command.Parameters.AddWithValue("@Value", getvalue);
                            command.Parameters.AddWithValue("@paraname", "CLEAN");
                            command.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }


        /// <summary>
        /// Both values are stored exactly as the caller formats them, including the date string.
        /// </summary>
        public static void updatedriver(String updatevalue, String date)
        {
            try
            {
                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();

                    using (var command = new SQLiteCommand("INSERT INTO updatedriver(updatevalue,date) VALUES (@updatevalue,@date)", connection))
                    {
                        try
                        {
                            command.Parameters.AddWithValue("@updatevalue", updatevalue);
                            command.Parameters.AddWithValue("@date", date);
                            command.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        public static void insertpassword(String getvalue)
        {
            try
            {
                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();

                    using (var command = new SQLiteCommand("INSERT INTO txnpassword(password) VALUES (@password)", connection))
                    {
                        try
                        {
                            // Only HashPassword's output is stored. The same password inserted
                            // twice gives two different strings because each gets a fresh salt.
                            command.Parameters.AddWithValue("@password", HashPassword(getvalue));

                            command.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        public static void selectpassword(string pass)
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                // Opening happens outside the try, so unlike in the other helpers, a failure to
                // open the database reaches the caller.
                connection.Open();

                try
                {
                    // Create a new SQL command and fill a table through SQLiteDataAdapter
                    // Only a salted hash of each password is stored, so every row is checked.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM txnpassword", connection))
                    {
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                        {
                            DataTable table = new DataTable();
                            adapter.Fill(table);
                            // The second column must hold the salt:hash string. A value without
                            // exactly one colon is simply a non-match, but invalid Base64 throws
                            // and lands in the catch without counting an attempt.
                            DataRow match = table.AsEnumerable().FirstOrDefault(row => VerifyPassword(pass, row[1].ToString()));
                            if (match != null)
                            {
                                // The stored salt:hash string is kept, not the typed password.
                                selectedpassword = match[1].ToString();
                                loginAttempts = 0;

                            }
                            else
                            {
                                loginAttempts++;
                                // From the third consecutive failure on, every further failure
                                // shows this message; checking still goes on.
                                if (loginAttempts >= 3)
                                {
                                    MessageBox.Show("You have exceeded the maximum login attempts. Please contact the system administrator.");
                                }
                            }
                        }

                     
                    }
                }
                catch (Exception ex)
                {
                    // Handle any errors that occur during the database operations
                    MessageBox.Show(ex.Message);
                }
            }
        }

        // A password is kept as "salt:hash", PBKDF2 over a random salt of its own.
        private static string HashPassword(string password)
        {
            // Uses a random 16-byte salt, 100000 SHA-256 iterations and a 32-byte key. In Base64
            // that is 24 plus 44 characters, so the stored value is 69 characters long, and the
            // Base64 alphabet has no colon to confuse the split.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, 16, 100000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.Salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        /// <summary>
        /// Re-derives the key with the stored salt. It must use the same iteration count, algorithm
        /// and length as HashPassword, or no stored password would ever match.
        /// </summary>
        private static bool VerifyPassword(string password, string stored)
        {
            string[] parts = stored.Split(':');
            if (parts.Length != 2)
            {
                return false;
            }
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, Convert.FromBase64String(parts[0]), 100000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32)) == parts[1];
            }
        }
    }
}
