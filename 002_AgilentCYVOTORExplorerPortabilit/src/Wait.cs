/*
 * Pauses for a given number of microseconds through CEDDK's stall routines: initUsec calibrates
 * the stall counter, and waitUsec passes the count to StallExecution.
 */
using System.Runtime.InteropServices;

namespace Agilent.CYVOTOR.Explorer.Portability
{
    public static class Wait 
    {
        public static double perffreq;

        [DllImport("CEDDK.dll")]
        public static extern void CalibrateStallCounter();

        [DllImport("CEDDK.dll")]
        public static extern void StallExecution(uint usecs);

        public static void initUsec()
        {
            Wait.CalibrateStallCounter();
        }
        public static void waitUsec(long usecs)
        {
            // Only counts from 0 to uint.MaxValue survive the cast unchanged.
            Wait.StallExecution((uint)usecs);
        }
    }
}
