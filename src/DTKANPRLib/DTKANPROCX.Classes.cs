/*
 * Declares the wrapper for the video capture COM control and the parts that turn its COM callbacks
 * into .NET events. Calls on VideoCaptureClass have no managed body, so the runtime sends each one
 * to the COM object by its DispId. Events go the other way: the control calls the
 * _IVideoCaptureEvents methods of _IVideoCaptureEvents_SinkHelper, which forward to any stored
 * delegate. The three delegate types below give those events their signatures.
 */
#pragma warning disable 1591

namespace DTKANPRLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// Creating this class with new activates the COM object registered under this Guid, and
    /// ComSourceInterfaces names _IVideoCaptureEvents as its outgoing interface so the managed
    /// events below can be wired to it.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("DTKANPRLib._IVideoCaptureEvents\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("4A85D6AC-F3A7-4892-807D-F453B0D153B1")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VideoCaptureClass : IVideoCapture, VideoCapture, _IVideoCaptureEvents_Event
    {
        
        /// <summary>
        /// Each extern member here is implemented by the runtime, which marshals the call through
        /// COM instead of running managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void StartCapture();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void StopCapture();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void ShowDeviceProperties();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void ShowOutputProperties();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void StartCaptureFromFile([MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// The index goes in as a 32-bit int, and the codec name comes back as a BSTR that is
        /// marshalled to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return : MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_VideoCodecs([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void ShowVideoCodecProperties();
        /// <summary>
        /// Adding or removing a handler on these events is also implemented by the runtime and is
        /// handed to the event provider named on _IVideoCaptureEvents_Event.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IVideoCaptureEvents_FrameReceivedEventHandler FrameReceived;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IVideoCaptureEvents_VideoStartedEventHandler VideoStarted;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event _IVideoCaptureEvents_VideoStoppedEventHandler VideoStopped;
    }
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IVideoCaptureEvents_SinkHelper : _IVideoCaptureEvents
    {
        public int m_dwCookie;
        public _IVideoCaptureEvents_FrameReceivedEventHandler m_FrameReceivedDelegate;
        public _IVideoCaptureEvents_VideoStartedEventHandler m_VideoStartedDelegate;
        public _IVideoCaptureEvents_VideoStoppedEventHandler m_VideoStoppedDelegate;
        
        /// <summary>
        /// All three delegates start as null, so each callback below does nothing until a delegate
        /// is assigned, and m_dwCookie starts at 0.
        /// </summary>
        internal _IVideoCaptureEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_FrameReceivedDelegate = null;
            m_VideoStartedDelegate = null;
            m_VideoStoppedDelegate = null;
        }
        
        /// <summary>
        /// The null check stops a callback from the control from throwing when no FrameReceived
        /// handler is stored, and the handle arrives as a plain int that is passed on unchanged.
        /// </summary>
        public void FrameReceived(int hBitmap)
        {
            if ((m_FrameReceivedDelegate != null))
            {
                m_FrameReceivedDelegate(hBitmap);
                return;
            }
        }
        
        public void VideoStarted()
        {
            if ((m_VideoStartedDelegate != null))
            {
                m_VideoStartedDelegate();
                return;
            }
        }
        
        public void VideoStopped()
        {
            if ((m_VideoStoppedDelegate != null))
            {
                m_VideoStoppedDelegate();
                return;
            }
        }
    }

    [ComVisible(false)]
    public delegate void _IVideoCaptureEvents_FrameReceivedEventHandler([In] [ComAliasName("stdole.OLE_HANDLE")] int hBitmap);
    
    [ComVisible(false)]
    public delegate void _IVideoCaptureEvents_VideoStartedEventHandler();
    
    [ComVisible(false)]
    public delegate void _IVideoCaptureEvents_VideoStoppedEventHandler();

    /// <summary>
    /// Neither enum sets explicit values, so the members take 0 and 1 in the order they are
    /// declared, and reordering them changes their numbers.
    /// </summary>
    public enum CameraTypeEnum
    {
        CT_Analog,
        CT_IPCamera,
    }
    
    public enum ConfidenceLevelEnum
    {
        CL_Good,
        CL_Excellent,
    }
}

#pragma warning restore 1591
