/*
 * Holds a status reply with a message and the remaining time split into days, months and years.
 */
namespace DriverScanner
{
    public class MyObject
    {
 
            public string status { get; set; }
            public string message { get; set; }
            public int remaining_days { get; set; }
            public int remaining_months { get; set; }
            public int remaining_years { get; set; }
}
}
