/*
 * Stand-in for OpenNETCF.Win32's DateTime2, the device's clock and zone settings.
 * SetTimeZoneInformation puts the zone in force as this process's local zone (what DateTime.Now,
 * TimeZoneInfo.Local and, once its cache is dropped, TimeZone.CurrentTimeZone read) and, when
 * OPENNETCF_TIMEZONE names a file, writes it there in the XmlSerializer form. SetSystemTime leaves
 * the host's clock as it is.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace OpenNETCF.Win32
{
    public static class DateTime2
    {
        public static void SetTimeZoneInformation(TimeZoneInformation tzi)
        {
            TimeSpan standard = TimeSpan.FromMinutes(-(tzi.Bias + tzi.StandardBias));
            TimeSpan delta = TimeSpan.FromMinutes(tzi.StandardBias - tzi.DaylightBias);
            TimeZoneInfo.AdjustmentRule[] rules = new TimeZoneInfo.AdjustmentRule[0];
            if (tzi.StandardDate.Month != 0 && tzi.DaylightDate.Month != 0)
                rules = new[] { TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date,
                    delta, Transition(tzi.DaylightDate), Transition(tzi.StandardDate)) };
            TimeZoneInfo zone = TimeZoneInfo.CreateCustomTimeZone(tzi.DisplayName, standard, tzi.DisplayName,
                tzi.StandardName, tzi.DaylightName, rules);
            // The runtime keeps the local zone in TimeZoneInfo's cache: the zone set replaces it there.
            object cache = typeof(TimeZoneInfo).GetField("s_cachedData", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            cache.GetType().GetField("_localTimeZone", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cache, zone);
            string file = Environment.GetEnvironmentVariable("OPENNETCF_TIMEZONE");
            if (!string.IsNullOrEmpty(file))
                using (StreamWriter write = new StreamWriter(file))
                    new XmlSerializer(typeof(TimeZoneInformation)).Serialize(write, tzi);
        }

        static TimeZoneInfo.TransitionTime Transition(SystemTime date)
        {
            DateTime time = new DateTime(1, 1, 1, date.Hour, date.Minute, date.Second, date.Milliseconds);
            return date.Year == 0
                ? TimeZoneInfo.TransitionTime.CreateFloatingDateRule(time, date.Month, date.Day, (DayOfWeek)date.DayOfWeek)
                : TimeZoneInfo.TransitionTime.CreateFixedDateRule(time, date.Month, date.Day);
        }

        public static void SetSystemTime(DateTime time)
        {
        }
    }
}
