/*
 * Stand-in for OpenNETCF.Win32's TimeZoneCollection, the device's list of time zones. Initialize
 * loads the zones of the XML file OPENNETCF_TIMEZONES names (an ArrayOfTimeZoneInformation in the
 * XmlSerializer form); without the setting the device has none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace OpenNETCF.Win32
{
    public class TimeZoneCollection : List<TimeZoneInformation>
    {
        public void Initialize()
        {
            Clear();
            string file = Environment.GetEnvironmentVariable("OPENNETCF_TIMEZONES");
            if (string.IsNullOrEmpty(file))
                return;
            using (StreamReader read = new StreamReader(file))
                AddRange((TimeZoneInformation[])new XmlSerializer(typeof(TimeZoneInformation[])).Deserialize(read));
        }
    }
}
