using System;
using System.Runtime.InteropServices;

namespace Agilent.CYVOTOR.Explorer.Portability
{
    /// <summary>
    /// Core contains methods for Win32 APIs. 
    /// </summary>
	public sealed class Core
	{
        #region CreateEvent
            [DllImport("coredll.dll", EntryPoint = "CreateEvent", SetLastError=true)]
                static extern IntPtr CECreateEvent(IntPtr lpEventAttributes, int bManualReset, int bInitialState, string lpName);

            /// <summary>
            /// Method CreateEvent creates or opens a named or unnamed event object. 
            /// </summary>
            /// <param name="bManualReset">
            /// If TRUE, function creates a manual-reset event object, 
            /// requiring the use of the ResetEvent function to set the event state to nonsignaled. 
            /// If FALSE, function creates an auto-reset event object, and system automatically 
            /// resets the event state to nonsignaled after a single waiting thread has been released. 
            /// </param>
            /// <param name="bInitialState">
            /// If TRUE, the initial state of the event object is signaled; otherwise, it is nonsignaled. 
            /// </param>
            /// <param name="lpName">
            /// Pointer to a null-terminated string specifying the name of the event object. 
            /// </param>
            /// <returns>
            /// If the function succeeds, the return value is a handle to the event object. 
            /// If an error occurs, the return value is NULL. 
            /// </returns>
            public static IntPtr CreateEvent(bool bManualReset, bool bInitialState, string lpName)
            {
                return CECreateEvent(IntPtr.Zero, System.Convert.ToInt32(bManualReset), System.Convert.ToInt32(bInitialState), lpName);
            }
        #endregion

        #region EventModify
            [DllImport("coredll.dll", EntryPoint = "EventModify", SetLastError=true)]
                static extern int CEEventModify(IntPtr hEvent, UInt32 function);
            enum EventFlags : int
            {
                Pulse = 1,
                Reset = 2,
                Set = 3
            }  

            /// <summary>
            /// ResetEvent resets the state of specified event object to non-signaled. 
            /// </summary>
            /// <param name="hEvent">Handle to the event object</param>
            /// <returns>True if it succeeds, false otherwise</returns>
            public static bool ResetEvent(IntPtr hEvent)
            {
                return System.Convert.ToBoolean(CEEventModify(hEvent, (UInt32)Core.EventFlags.Reset));
            }

            /// <summary>
            /// SetEvent sets the state of the specified event object to signaled.
            /// </summary>
            /// <param name="hEvent">Handle to the event object</param>
            /// <returns>True if it succeeds, false otherwise</returns>
            public static bool SetEvent(IntPtr hEvent)
            {
                return System.Convert.ToBoolean(CEEventModify(hEvent, (UInt32)Core.EventFlags.Set));
            }
        #endregion EventModify

        #region WaitForSingleObject
            [DllImport("coredll.dll", EntryPoint = "WaitForSingleObject", SetLastError=true)]
                static extern UInt32 CEWaitForSingleObject(IntPtr hHandle, UInt32 dwMilliseconds);
            /// <summary>
            /// Defines the state of the object.
            /// </summary>
            public enum Wait : uint
            {
                Object = 0x00,
                Abandoned = 0x0080,
                Failed = 0xFFFFFFFF
            }

            /// <summary>
            /// WaitForSingleObject as defined by Win32 API for a Compact Framework platform. 
            /// </summary>
            /// <param name="hHandle">Handle to the object</param>
            /// <param name="dwMilliseconds">
            /// The time-out interval, in milliseconds. If a nonzero value is specified, the 
            /// function waits until the object is signaled or the interval elapses. If dwMilliseconds is zero, 
            /// the function does not enter a wait state if the object is not signaled; 
            /// it always returns immediately. If dwMilliseconds is INFINITE, 
            /// the function will return only when the object is signaled.
            /// </param>
            public static Wait WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds)
            {
                return (Wait)CEWaitForSingleObject(hHandle, dwMilliseconds);
            }
        #endregion WaitForSingleObject

        #region WaitForMultipleObjects
            [DllImport("coredll.dll", EntryPoint = "WaitForMultipleObjects", SetLastError = true)]
                static extern int CEWaitForMultipleObjects(UInt32 nCount, IntPtr[] lpHandles, bool fWaitAll, UInt32 dwMilliseconds);
            public static int WaitForMultipleObjects(IntPtr[] Handles, bool WaitForAll, int Timeout) 
            {
                return CEWaitForMultipleObjects((uint)Handles.Length, Handles, WaitForAll, (uint)Timeout);
            }
        #endregion WaitForMultipleObjects
	}
}
