/*
 * Declares the COM contracts of the capture control: the dual IVideoCapture command interface, the
 * dispatch-only _IVideoCaptureEvents callback interface, and two managed interfaces that join
 * them. VideoCaptureClass implements the commands, and _IVideoCaptureEvents_SinkHelper implements
 * the callbacks.
 */
#pragma warning disable 1591

namespace DTKANPRLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// The DispIds here are the same as those declared on VideoCaptureClass, which implements this
    /// interface.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("1D8ED214-92A2-4238-9601-1E976E4727EE")]
    public interface IVideoCapture
    {
        
        [DispId(5)]
        void StartCapture();
        [DispId(6)]
        void StopCapture();
        [DispId(7)]
        void ShowDeviceProperties();
        [DispId(8)]
        void ShowOutputProperties();
        [DispId(9)]
        void StartCaptureFromFile([MarshalAs(UnmanagedType.BStr)] string fileName);
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_VideoCodecs([In()] int index);
        [DispId(14)]
        void ShowVideoCodecProperties();
    }
    
    /// <summary>
    /// The control calls back through IDispatch, so only DispIds 1, 2 and 3 tie each call to
    /// FrameReceived, VideoStarted and VideoStopped.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("DC826BE0-E835-41DA-BB82-F3ABBAADC5E6")]
    public interface _IVideoCaptureEvents
    {
        [DispId(1)]
        [PreserveSig()]
        void FrameReceived([In()] [ComAliasName("stdole.OLE_HANDLE")] int hBitmap);
        [DispId(2)]
        [PreserveSig()]
        void VideoStarted();
        [DispId(3)]
        [PreserveSig()]
        void VideoStopped();
    }
    
    /// <summary>
    /// Coclass interface of VideoCaptureClass: its methods and its events under one name.
    /// </summary>
    [ComImport()]
    [CoClass(typeof(VideoCaptureClass))]
    [Guid("1D8ED214-92A2-4238-9601-1E976E4727EE")]
    public interface VideoCapture : IVideoCapture, _IVideoCaptureEvents_Event
    {
    }
    
    /// <summary>
    /// Managed events of _IVideoCaptureEvents; the runtime hands adding and removing a handler to
    /// the event provider named here.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IVideoCaptureEvents), typeof(_IVideoCaptureEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IVideoCaptureEvents_Event
    {
        
        /// <summary>
        /// Each event's delegate type takes the same parameters as the method of the same name on
        /// _IVideoCaptureEvents, so the sink helper passes hBitmap on to a handler as it came.
        /// </summary>
        event _IVideoCaptureEvents_FrameReceivedEventHandler FrameReceived;
        event _IVideoCaptureEvents_VideoStartedEventHandler VideoStarted;
        event _IVideoCaptureEvents_VideoStoppedEventHandler VideoStopped;
    }
}

#pragma warning restore 1591
