/*
 * Exercises the manual-reset event and wait helpers across threads: a set from another thread
 * releases a waiter, timed waits expire, WaitAny reports which event fired, the event stays
 * signalled until reset, and the microsecond stall lasts at least as long as asked.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Agilent.CYVOTOR.Explorer.Portability;
using Xunit;

namespace Portability.Tests
{
    public class EventTests
    {
        [Fact]
        public void SetFromAnotherThreadReleasesTheWaiter()
        {
            AgilentManualResetEvent ready = new AgilentManualResetEvent(false);
            new Thread(() => { Thread.Sleep(100); ready.Set(); }).Start();
            // The event starts unsignalled, so WaitOne blocks until the worker sets it about 100
            // ms later.
            Assert.True(ready.WaitOne());
            ready.Close();
        }

        [Fact]
        public void WaitOneTimesOutUntilSetAndWaitAnyGivesTheSignalledIndex()
        {
            AgilentManualResetEvent[] events = { new AgilentManualResetEvent(false), new AgilentManualResetEvent(false), new AgilentManualResetEvent(false) };
            Stopwatch watch = Stopwatch.StartNew();
            Assert.False(AgilentWaitHandle.WaitOne(events[1], 100));
            // 90 rather than 100 leaves room for timer granularity.
            Assert.True(watch.ElapsedMilliseconds >= 90);
            new Thread(() => { Thread.Sleep(100); events[1].Set(); }).Start();
            Assert.Equal(1, AgilentWaitHandle.WaitAny(events));
            // WaitAny does not reset a manual-reset event, so a zero-timeout wait still succeeds.
            Assert.True(AgilentWaitHandle.WaitOne(events[1], 0));
            foreach (AgilentManualResetEvent e in events)
                e.Close();
        }

        [Fact]
        public void ManualResetStaysSignalledUntilResetAndNegativeTimeoutThrows()
        {
            AgilentManualResetEvent e = new AgilentManualResetEvent(true);
            Assert.True(e.WaitOne());
            Assert.True(AgilentWaitHandle.WaitOne(e, 0));
            Assert.True(e.Reset());
            Assert.False(AgilentWaitHandle.WaitOne(e, 0));
            // A timeout of -1 is refused here, unlike WaitHandle.WaitOne, where -1 means wait
            // forever.
            Assert.Throws<ArgumentOutOfRangeException>(() => AgilentWaitHandle.WaitOne(e, -1));
            e.Close();
        }

        [Fact]
        public void WaitUsecStallsForTheMicrosecondsAsked()
        {
            // initUsec runs before the stopwatch starts, keeping its cost out of the measured 5000
            // µs stall.
            Wait.initUsec();
            Stopwatch watch = Stopwatch.StartNew();
            Wait.waitUsec(5000);
            Assert.True(watch.Elapsed.TotalMilliseconds >= 4.9);
        }
    }
}
