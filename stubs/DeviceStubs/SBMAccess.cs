// Stand-in for the instrument's system board (SBMAccess): power button, key LED and reboot.
// It only records what was asked, as a line on stderr and, when the environment variable
// SBM_LOG names a file, a line appended to that file. Nothing is done to this machine.
using System;
using System.IO;

namespace Agilent.CYVOTOR.Explorer.FirmwareInstall
{
    public static class SBMAccess
    {
        public static void ConfigurePowerButton(string platforms, bool enable)
        {
            Record("ConfigurePowerButton " + (enable ? "ENABLE" : "DISABLE"), platforms);
        }

        public static void KeyLed(string platforms, bool on)
        {
            Record("KeyLed " + (on ? "ON" : "OFF"), platforms);
        }

        public static void KeyLedBlink(string platforms, bool blink)
        {
            Record("KeyLedBlink " + (blink ? "ON" : "OFF"), platforms);
        }

        public static void RebootSystem(string platforms)
        {
            Record("RebootSystem", platforms);
        }

        private static void Record(string what, string platforms)
        {
            string line = "SBMAccess: " + what + " (" + platforms + ")";
            Console.Error.WriteLine(line);
            string log = Environment.GetEnvironmentVariable("SBM_LOG");
            if (!string.IsNullOrEmpty(log))
            {
                lock (typeof(SBMAccess))
                {
                    File.AppendAllText(log, line + Environment.NewLine);
                }
            }
        }
    }
}
