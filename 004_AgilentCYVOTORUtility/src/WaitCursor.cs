/*
 * Shows the system wait cursor for the lifetime of a WaitCursor object through direct user32
 * calls. Construction turns it on by setting Enabled. Dispose turns it off and restores the cursor
 * handle captured when it was turned on.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.CYVOTOR.Utility
{
  /// <summary>
  /// Changes the cursor to Wait mode while the WaitCursor object is alive until disposed.
  /// Usage: using (WaitCursor wc = new WaitCursor()) {*}
  /// </summary>
  public class WaitCursor : IDisposable
  {
    bool m_enabled;
    IntPtr m_previousCursor;

    /// <summary>
    /// Resource id passed to LoadCursor with a null instance, which selects a system cursor.
    /// </summary>
    const int IDC_WAIT = 32514;

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern IntPtr GetCursor();

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern IntPtr LoadCursor(IntPtr hInstance, int lpCursorName);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern IntPtr SetCursor(IntPtr hCursor);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern int ShowCursor(bool bShow);

    public WaitCursor()
    {
      m_previousCursor = IntPtr.Zero;
      m_enabled = false;
      Enabled = true;
    }

    public void Dispose()
    {
      Enabled = false; // Release resources
    }

    public bool Enabled
    {
      get
      {
        return m_enabled;
      }
      set
      {
        // Setting the current value again does nothing. Disposing twice therefore restores only
        // once, and the ShowCursor calls stay paired.
        if (value == m_enabled) return;
        if (value)  // Changing to Wait Cursor
        {
          try
          {
            // Captures the previous handle before the change so it can be restored. m_enabled
            // flips only after every call succeeds. A failed call is swallowed and leaves the
            // state unchanged.
            m_previousCursor = GetCursor();
            IntPtr hCurs = LoadCursor(IntPtr.Zero, IDC_WAIT);
            SetCursor(hCurs);
            ShowCursor(true);
            m_enabled = true;
          }
          catch (Exception)
          {
          }
        }
        else // Restoring Previous Cursor
        {
          try
          {
            ShowCursor(false);
            SetCursor(m_previousCursor);
            m_enabled = false;
          }
          catch (Exception)
          {
          }
        }
      }
    }
  }
}
