/*
 * Checks that the private static DiscoverPlatform sets m_Platforms from the device-list
 * environment variable and the root folder. With no devices set it picks one list. When a device
 * entry has the matching description, whether it stands alone or follows another entry separated
 * by ";", it picks the other list.
 */
using System;
using System.IO;
using System.Reflection;
using Agilent.FieldFox.Utility;
using Xunit;

namespace StartupShell.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Program isn't public, so it is looked up by name in the shell's assembly.
        /// </summary>
        static readonly Type ProgramType = typeof(MagellanShell).Assembly.GetType("StartupShell.Program");

        [Theory]
        [InlineData(null, "ffroot", "Magellan,WilsonRF")]
        [InlineData("AT0001:FieldFox Hardware", "ffroot2", "Carson")]
        [InlineData("FT0001:USB Serial;AT0002:FieldFox Hardware", "ffroot2", "Carson")]
        public void DiscoverPlatformFollowsTheFtdiDeviceAndSdCard(string devices, string root, string platforms)
        {
            Environment.SetEnvironmentVariable("FTD2XX_DEVICES", devices);
            FileSystem.InitPaths(Path.Combine(Path.GetTempPath(), root));

            ProgramType.GetMethod("DiscoverPlatform", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Equal(platforms, ProgramType.GetField("m_Platforms", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }
    }
}
