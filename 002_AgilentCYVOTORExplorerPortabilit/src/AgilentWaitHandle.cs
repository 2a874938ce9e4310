using System;
using System.Threading;

namespace Agilent.CYVOTOR.Explorer.Portability
{
	/// <summary>
	/// AgilentWaitHandle provides functionality for platform independent WaitHandle.
	/// </summary>
	public abstract class AgilentWaitHandle : WaitHandle
	{
        /// <summary>
        /// Returns true if the specified AgilentWaitHandle receives a signal, 
        /// false if not within the specified number of milliseconds.
        /// </summary>
        /// <param name="handle">AgilentWaitHandle to wait</param>
        /// <param name="millisecondsTimeout">Number of milliseconds before times out</param>
        /// <returns>True if receives a signal, false of not received or timed out</returns>
        public static bool WaitOne(AgilentWaitHandle handle, int millisecondsTimeout)
        {
            if (millisecondsTimeout < 0)
            {
                throw new ArgumentOutOfRangeException("millisecondsTimeout must be positive");
            }
            Core.Wait ret = Core.WaitForSingleObject(handle.Handle, (UInt32)millisecondsTimeout);
            return ret == Core.Wait.Object;
        }
        
        /// <summary>
        /// Returns an index of a object in the array
        /// </summary>
        public static int WaitAny(AgilentManualResetEvent[] waitHandles)
        {
            IntPtr[] handles = new IntPtr[waitHandles.Length];
            for (int i = 0; i < handles.Length; i++)
            {
                handles[i] = waitHandles[i].Handle;
            }
            return Core.WaitForMultipleObjects(handles, false, -1);
        }
    }
}
