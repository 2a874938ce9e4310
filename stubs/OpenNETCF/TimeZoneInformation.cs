/*
 * Stand-in for OpenNETCF.Win32's TimeZoneInformation and SystemTime: a zone in the XmlSerializer
 * form Portability's Time reads (Bias in minutes added to local time to get UTC, the standard and
 * daylight changeover dates, Year 0 meaning a yearly rule whose Day is the week of the month).
 */
using System;

namespace OpenNETCF.Win32
{
    public class SystemTime
    {
        public short Year { get; set; }
        public short Month { get; set; }
        public short DayOfWeek { get; set; }
        public short Day { get; set; }
        public short Hour { get; set; }
        public short Minute { get; set; }
        public short Second { get; set; }
        public short Milliseconds { get; set; }
    }

    public class TimeZoneInformation
    {
        public string DisplayName { get; set; }
        public int Bias { get; set; }
        public string StandardName { get; set; }
        public SystemTime StandardDate { get; set; } = new SystemTime();
        public int StandardBias { get; set; }
        public string DaylightName { get; set; }
        public SystemTime DaylightDate { get; set; } = new SystemTime();
        public int DaylightBias { get; set; }
    }
}
