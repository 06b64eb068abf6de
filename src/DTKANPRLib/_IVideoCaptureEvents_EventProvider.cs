/*
 * Bridges COM connection-point events from a video capture object to .NET events. Each
 * subscription to FrameReceived, VideoStarted or VideoStopped creates its own sink helper,
 * registers it with a connection point that is found lazily on the first subscription, and keeps
 * it in a list together with its cookie. Unsubscribing unadvises the first sink whose delegate
 * equals the handler, and when that was the only sink it also releases the connection point and
 * drops the list. All accessors lock the instance, so the list and the connection point stay
 * consistent.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Reflection;

namespace DTKANPRLib
{
	[ComVisible(false)]
	sealed partial class _IVideoCaptureEvents_EventProvider: _IVideoCaptureEvents_Event , IDisposable
	{
		/// <summary>
		/// Set only by the constructor, and the only source used to look up the connection point.
		/// </summary>
		IConnectionPointContainer m_ConnectionPointContainer; 
		/// <summary>
		/// Holds every advised sink helper; it is null before the first add and again after the
		/// last remove.
		/// </summary>
		ArrayList m_aEventSinkHelpers ; 
		IConnectionPoint m_ConnectionPoint ; 
		/// <summary>
		/// Runs under the lock whenever no connection point is held, and always starts a fresh,
		/// empty sink list.
		/// </summary>
		void Init()
		{
			// Fixed interface id that selects which connection point the container returns for
			// these events.
			Guid g = new Guid("{dc826be0-e835-41da-bb82-f3abbaadc5e6}"); 
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint); 
			m_aEventSinkHelpers = new ArrayList();

		}
		public event _IVideoCaptureEvents_FrameReceivedEventHandler FrameReceived
		{
			add
			{
				System.Threading.Monitor.Enter(this); 
				try {
					// This runs on the first add, and again on the first add after all sinks were
					// removed, because teardown nulls the connection point.
					if (m_ConnectionPoint == null) 
						Init(); 
					_IVideoCaptureEvents_SinkHelper sinkHelper = new _IVideoCaptureEvents_SinkHelper(); 
					// If Advise throws, the sink is never added to the list, so no cookie is kept
					// for it.
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie); 
					sinkHelper.m_FrameReceivedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper); 
				} finally { 
					System.Threading.Monitor.Exit(this); 
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this); 
				try 
				{
					// The list is null when nothing was ever subscribed or when the last sink was
					// already removed.
					if (m_aEventSinkHelpers == null) 
						return ; 
					int cnt = m_aEventSinkHelpers.Count; 
					for (int i = 0 ; i < cnt ; i++) 
					{
						_IVideoCaptureEvents_SinkHelper sinkHelper = (_IVideoCaptureEvents_SinkHelper) m_aEventSinkHelpers[i];
						// Only the first sink whose delegate equals the handler is removed; a
						// handler with no match leaves everything unchanged.
						if (sinkHelper.m_FrameReceivedDelegate != null && sinkHelper.m_FrameReceivedDelegate.Equals(value)) 
						{ 
							m_aEventSinkHelpers.RemoveAt(i); 
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// cnt was read before RemoveAt, so 1 means the list is now empty; for
							// example, a lone subscriber unsubscribing releases the COM connection
							// point.
							if (cnt == 1) 
							{ 
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null ; 
								m_aEventSinkHelpers = null;
							}
							break ; 
						}
					}
				} finally { 
					System.Threading.Monitor.Exit(this); 
				}
			}
		}
		/// <summary>
		/// Follows the same add and remove pattern as FrameReceived and shares its sink list, lock
		/// and connection point.
		/// </summary>
		public event _IVideoCaptureEvents_VideoStartedEventHandler VideoStarted
		{
			add
			{
				System.Threading.Monitor.Enter(this); 
				try {
					if(m_ConnectionPoint==null) 
						Init(); 
					_IVideoCaptureEvents_SinkHelper sinkHelper = new _IVideoCaptureEvents_SinkHelper(); 
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie); 
					sinkHelper.m_VideoStartedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper); 
				} finally { 
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this); 
				try 
				{
					if (m_aEventSinkHelpers == null) 
						return ; 
					int cnt = m_aEventSinkHelpers.Count; 
					for (int i = 0 ; i < cnt ; i++) 
					{
						_IVideoCaptureEvents_SinkHelper sinkHelper = (_IVideoCaptureEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (sinkHelper.m_VideoStartedDelegate != null && sinkHelper.m_VideoStartedDelegate.Equals(value)) 
						{ 
							m_aEventSinkHelpers.RemoveAt(i); 
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (cnt == 1) 
							{ 
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null ; 
								m_aEventSinkHelpers = null;
							}
							break ; 
						}
					}
				} finally { 
					System.Threading.Monitor.Exit(this); 
				}
			}
		}
		/// <summary>
		/// Follows the same pattern again, so a single connection point serves all three events.
		/// </summary>
		public event _IVideoCaptureEvents_VideoStoppedEventHandler VideoStopped
		{
			add
			{
				System.Threading.Monitor.Enter(this); 
				try {
					if(m_ConnectionPoint==null) 
						Init(); 
					_IVideoCaptureEvents_SinkHelper sinkHelper = new _IVideoCaptureEvents_SinkHelper(); 
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie); 
					sinkHelper.m_VideoStoppedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper); 
				} finally { 
					System.Threading.Monitor.Exit(this); 
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this); 
				try 
				{
					if (m_aEventSinkHelpers == null) 
						return ; 
					int cnt = m_aEventSinkHelpers.Count; 
					for (int i = 0 ; i < cnt ; i++) 
					{
						_IVideoCaptureEvents_SinkHelper sinkHelper = (_IVideoCaptureEvents_SinkHelper) m_aEventSinkHelpers[i];
						if (sinkHelper.m_VideoStoppedDelegate != null && sinkHelper.m_VideoStoppedDelegate.Equals(value)) 
						{ 
							m_aEventSinkHelpers.RemoveAt(i); 
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (cnt == 1) 
							{ 
								Marshal.ReleaseComObject(m_ConnectionPoint); 
								m_ConnectionPoint = null ; 
								m_aEventSinkHelpers = null;
							}
							break ; 
						}
					}
				} finally { 
					System.Threading.Monitor.Exit(this); 
				}
			}
		}
		public _IVideoCaptureEvents_EventProvider(object obj)
		{
			// The cast throws InvalidCastException if obj lacks IConnectionPointContainer; nothing
			// is connected until the first subscription.
			m_ConnectionPointContainer = (IConnectionPointContainer) obj; 
		}
		public void Dispose() 
		{
			// Invokes the non-public Finalize through reflection, then suppresses finalization so
			// the runtime does not run it a second time.
			typeof(_IVideoCaptureEvents_EventProvider)
				.GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
