using System;
using System.Runtime.InteropServices;

namespace DTKANPRLib
{
	sealed partial class _IVideoCaptureEvents_EventProvider
	{
		/// <summary>
		/// Unadvises every sink still connected and releases the connection point; Dispose runs it
		/// once. An exception leaving a finalizer ends the process, so none gets out.
		/// </summary>
		~_IVideoCaptureEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (_IVideoCaptureEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
