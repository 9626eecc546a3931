using System;
using System.Data;

using System.Management;
using Microsoft.Win32;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace DriverScanner
{
    static class Util
    {
        
        public static string systemdriverscan { get; set; }
        public static string provider { get; set; }
        public static string scanstatus { get; set; }
        public static string passwordinsert { get; set; }
        public static string selectpassword1 { get; set; }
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

        public static string dbpath = Application.ExecutablePath.Replace(@"DriverScanner.exe", @"Virus1.db").Replace(@"DriverScanner.EXE", @"Virus1.db");
        public static string connectionString = "Data Source=" + dbpath + ";Version=3;Mode=ReadWrite;";



        public static int loginAttempts = 0;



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

        public static void UpdateCleaner(String getvalue)
        {
            try
            {
                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();

                    using (var command = new SQLiteCommand("UPDATE txnsystemmaster SET Value = @Value", connection))
                    {
                        try
                        {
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
                            command.Parameters.AddWithValue("@password", getvalue);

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
                connection.Open();

                try
                {
                    // Create a new SQL command and fill a table through SQLiteDataAdapter
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM txnpassword WHERE password = @pass", connection))
                    {
                        command.Parameters.AddWithValue("@pass", pass);



                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                        {
                            DataTable table = new DataTable();
                            adapter.Fill(table);
                            if (table.Rows.Count > 0)
                            {
                                selectpassword1 = table.Rows[0][1].ToString();


                            }
                            else
                            {
                                loginAttempts++;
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
    }
}
