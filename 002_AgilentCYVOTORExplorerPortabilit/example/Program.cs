/*
 * Lists the device's time-zone choices, sets the zone named by the first argument (or a default)
 * by display name, and prints the result and the zone now in force. It then prints the result for
 * a second display name. Finally it blocks on an AgilentManualResetEvent until a second thread
 * sets it, and prints how long that took.
 */
using System;
using System.Threading;
using Agilent.CYVOTOR.Explorer.Portability;

namespace PortabilityExample
{
    class Program
    {
        static void Main(string[] args)
        {
            string zone = args.Length > 0 ? args[0] : "(GMT-05:00) Eastern Time (US & Canada)";
            string[] zones = Time.GetTimeZoneUserChoices();
            Console.WriteLine(zones.Length + " time zones:");
            foreach (string name in zones)
                Console.WriteLine("  " + name);

            Console.WriteLine("Set \"" + zone + "\": " + Time.SetTimeZoneFromDisplayName(zone));
            // Prints the zone through TimeZone.CurrentTimeZone, DateTime.Now and
            // TimeZoneInfo.Local, so it is visible whether all three follow the zone just set.
            Console.WriteLine("In force: " + TimeZone.CurrentTimeZone.StandardName + ", UTC " + DateTime.UtcNow.ToString("HH:mm")
                + " is local " + DateTime.Now.ToString("HH:mm") + " (offset " + TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow) + ")");
            Console.WriteLine("Set \"(GMT+99:00) Nowhere\": " + Time.SetTimeZoneFromDisplayName("(GMT+99:00) Nowhere"));

            AgilentManualResetEvent ready = new AgilentManualResetEvent(false);
            // The thread sleeps 300 ms before it signals, so the wait printed below should take at
            // least about that long. Wait.initUsec is called before Wait.waitUsec.
            Thread signaller = new Thread(() => { Thread.Sleep(300); Wait.initUsec(); Wait.waitUsec(1000); ready.Set(); });
            DateTime start = DateTime.UtcNow;
            signaller.Start();
            Console.WriteLine("Waiting for the other thread's signal...");
            // WaitOne is given no timeout, so it returns only once Set has been called.
            bool signalled = ready.WaitOne();
            Console.WriteLine("Signalled: " + signalled + " after " + (int)(DateTime.UtcNow - start).TotalMilliseconds + " ms");
            ready.Close();
        }
    }
}
