/*
 * Drives the process-wide time zone through display names, held zone records and a device zone
 * list, then checks the local offset and standard name the runtime reports. Offset probes
 * mid-January and mid-July, so a zone with daylight saving shows two offsets and one without shows
 * a single offset. Every test changes the zone for the whole process, so each one sets the zone it
 * checks itself.
 */
using System;
using System.IO;
using Agilent.CYVOTOR.Explorer.Portability;
using OpenNETCF.Win32;
using Xunit;

namespace Portability.Tests
{
    public class TimeTests
    {
        const string Eastern = "(GMT-05:00) Eastern Time (US & Canada)";

        static TimeSpan Offset(int month)
        {
            // The instant is given in UTC, so the result is the local zone's offset at that
            // instant.
            return TimeZoneInfo.Local.GetUtcOffset(new DateTime(2026, month, 15, 12, 0, 0, DateTimeKind.Utc));
        }

        [Fact]
        public void ZoneChosenByDisplayNameIsInForce()
        {
            string[] choices = Time.GetTimeZoneUserChoices();
            // The built-in table lists 98 zones.
            Assert.Equal(98, choices.Length);
            Assert.Contains(Eastern, choices);
            Assert.True(Time.SetTimeZoneFromDisplayName(Eastern));
            // The standard name comes back cut to 20 characters.
            Assert.Equal("Eastern Standard Tim", TimeZone.CurrentTimeZone.StandardName);
            Assert.Equal(TimeSpan.FromHours(-5), Offset(1));
            Assert.Equal(TimeSpan.FromHours(-4), Offset(7));
        }

        [Fact]
        public void SetTimeZoneAppliesAHeldZone()
        {
            // The offset is the negated bias in minutes: -345 becomes +5 h 45 min, and with no
            // daylight rule July shows the same offset.
            TimeZoneInformation tzi = new TimeZoneInformation { DisplayName = "Test", Bias = -345, StandardName = "Test Standard" };
            Time.SetTimeZone(tzi);
            Assert.Equal("Test Standard", TimeZone.CurrentTimeZone.StandardName);
            Assert.Equal(new TimeSpan(5, 45, 0), Offset(7));
        }

        [Fact]
        public void NameMustMatchExactlyElseNothingChanges()
        {
            Assert.True(Time.SetTimeZoneFromDisplayName("(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi"));
            Assert.False(Time.SetTimeZoneFromDisplayName("(GMT+99:00) Nowhere"));
            Assert.False(Time.SetTimeZoneFromDisplayName(Eastern.ToLower()));
            Assert.False(Time.SetTimeZoneFromDisplayName(Eastern + " "));
            // The failed calls leave the last zone in force, so January still reads +5:30;
            // matching is exact and case-sensitive.
            Assert.Equal(new TimeSpan(5, 30, 0), Offset(1));
        }

        [Fact]
        public void DeviceZonesReplaceTheBuiltInTable()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<ArrayOfTimeZoneInformation><TimeZoneInformation><DisplayName>Device Zone</DisplayName>"
                + "<Bias>-120</Bias><StandardName>Device Standard</StandardName></TimeZoneInformation></ArrayOfTimeZoneInformation>");
            // While this variable names the file, its list replaces the built-in table entirely,
            // so the Eastern name is no longer found; bias -120 gives +2 hours.
            Environment.SetEnvironmentVariable("OPENNETCF_TIMEZONES", file);
            try
            {
                Assert.Equal(new[] { "Device Zone" }, Time.GetTimeZoneUserChoices());
                Assert.False(Time.SetTimeZoneFromDisplayName(Eastern));
                Assert.True(Time.SetTimeZoneFromDisplayName("Device Zone"));
                Assert.Equal(TimeSpan.FromHours(2), Offset(7));
            }
            finally
            {
                // Clearing the variable and deleting the file brings the built-in table back for
                // later tests.
                Environment.SetEnvironmentVariable("OPENNETCF_TIMEZONES", null);
                File.Delete(file);
            }
        }
    }
}
