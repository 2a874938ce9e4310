using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Agilent.CYVOTOR.Explorer.Portability
{
	/// <summary>
	/// AgilentManualResetEvent provides functionality for platform independent ManualResetEvent.
	/// </summary>
	public class AgilentManualResetEvent : AgilentWaitHandle
	{   
        IntPtr m_win32Event;
        [DllImport("coredll.dll", EntryPoint = "CloseHandle", SetLastError=true)]
            static extern int CECloseHandle(IntPtr hObject);
        /// <summary>
        /// Class Contructor
        /// </summary>
        /// <param name="initialState">The initial state</param>
        public AgilentManualResetEvent(bool initialState) 
        {
            m_win32Event = Core.CreateEvent(true, initialState, null);
            // The handle is coredll's: Close releases it, the runtime must not.
            SafeWaitHandle = new Microsoft.Win32.SafeHandles.SafeWaitHandle(m_win32Event, false);
        }

        /// <summary>
        /// The state of the ManualResetEvent becomes nonsignaled
        /// </summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Reset()
        {
            return Core.ResetEvent(m_win32Event);
        }

        /// <summary>
        /// The state of the ManualResetEvent becomes signaled
        /// </summary>
        /// <returns>True if it succeeds, false otherwise.</returns>
        public bool Set()
        {
            return Core.SetEvent(m_win32Event);
        }

		/// <summary>
		/// Waits for the ManualResetEvent to receive a signal 
		/// </summary>
		/// <returns>True if the current instance receives a signal, false otherwise</returns>
		public override bool WaitOne()
		{
			Core.Wait ret = Core.WaitForSingleObject(m_win32Event, UInt32.MaxValue);
			return ret == Core.Wait.Object;
		}

		/// <summary>
		/// Releases all resources held by the current instance of AgilentManualResetEvent. 
		/// </summary>
		public override void Close()
		{
			/* Closes an open object handle */
            CECloseHandle(m_win32Event);
            Handle = WaitHandle.InvalidHandle;
		}
	}
}
