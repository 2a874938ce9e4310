/*
 * Tests the wait cursor and the timed popup form on a live desktop. It checks that the cursor is
 * swapped and then restored, that each popup mode closes itself after its timeout and sits
 * centered or in the bottom-right corner of the primary working area, and that a closed popup can
 * be collected by the garbage collector.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Agilent.CYVOTOR.Utility;
using Xunit;

public class PopupTests
{
    /// <summary>
    /// Reads the current cursor handle straight from the OS, so the test doesn't rely on the class
    /// it checks.
    /// </summary>
    [DllImport("user32.dll")]
    static extern IntPtr GetCursor();

    [Fact]
    public void WaitCursorSetsAndRestoresCursor()
    {
        IntPtr before = GetCursor();
        using (WaitCursor wait = new WaitCursor())
        {
            Assert.True(wait.Enabled);
            Assert.Equal((IntPtr)32514, GetCursor());
            // Disposing inside the using block, and again when the block ends, checks that a
            // second Dispose keeps the cursor that was restored.
            wait.Dispose();
            Assert.False(wait.Enabled);
            Assert.Equal(before, GetCursor());
        }
        Assert.Equal(before, GetCursor());
    }

    [Theory]
    [InlineData(Popup.Mode.CenterScreen)]
    [InlineData(Popup.Mode.Toast)]
    public void PopupShowsAndClosesAfterItsTime(Popup.Mode mode)
    {
        Popup popup = new Popup("message", 1000, mode);
        bool shown = false;
        popup.Shown += (s, e) => shown = true;
        Stopwatch watch = Stopwatch.StartNew();
        // Application.Run blocks until the popup closes itself. With a 1000 ms timeout, the
        // 950–5000 ms range allows for timer jitter and slow machines.
        Application.Run(popup);
        Assert.True(shown);
        Assert.True(popup.IsDisposed);
        Assert.InRange(watch.ElapsedMilliseconds, 950, 5000);
        System.Drawing.Rectangle area = Screen.PrimaryScreen.WorkingArea;
        if (mode == Popup.Mode.Toast)
            Assert.Equal(new System.Drawing.Point(area.Width - popup.Width, area.Height - popup.Height), popup.Location);
        else
            Assert.Equal(new System.Drawing.Point(area.Width / 2 - popup.Width / 2, area.Height / 2 - popup.Height / 2), popup.Location);
    }

    /// <summary>
    /// Keeping this call from being inlined keeps the popup reference in its own frame, so nothing
    /// in the test method still holds it when collection runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static WeakReference RunPopup()
    {
        Popup popup = new Popup("message", 100, Popup.Mode.Toast);
        Application.Run(popup);
        return new WeakReference(popup);
    }

    [Fact]
    public void ClosedPopupIsReleased()
    {
        WeakReference popup = RunPopup();
        // Collecting, then waiting for finalizers, then collecting again also reclaims objects
        // that were freed by finalization.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        Assert.False(popup.IsAlive);
    }
}
