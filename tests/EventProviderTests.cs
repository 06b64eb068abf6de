/*
 * Checks that the event provider created by the runtime for _IVideoCaptureEvents advises one sink
 * per handler on the component's connection point. It also checks that each sink's call reaches
 * only its own handler, that removing a handler unadvises its sink and that Dispose unadvises the
 * rest. A small fake component records the sinks by cookie.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using DTKANPRLib;

using Xunit;

namespace DORTENOR.DVRLPR.Tests
{
    public class EventProviderTests
    {
        /// <summary>
        /// Plays the capture component: one connection point that hands out cookies and keeps the
        /// advised sinks.
        /// </summary>
        class Component : IConnectionPointContainer, IConnectionPoint
        {
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            /// <summary>
            /// Cookies start at 100 and rise by one per Advise, so the first two handlers get 100
            /// and 101.
            /// </summary>
            int nextCookie = 100;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                // Returning itself for the event interface GUID lets one object serve as both
                // container and connection point, and any other GUID yields null.
                ppCP = riid == typeof(_IVideoCaptureEvents).GUID ? this : null;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = nextCookie++;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                Sinks.Remove(dwCookie);
            }

            /// <summary>
            /// The test can pass only if the provider never calls these members.
            /// </summary>
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
        }

        [Fact]
        public void EachHandlerHasItsOwnSinkUntilRemovedOrDisposed()
        {
            var component = new Component();
            // The runtime creates the provider that the event interface names, handing it the component.
            var providerType = typeof(_IVideoCaptureEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            var provider = (_IVideoCaptureEvents_Event)Activator.CreateInstance(providerType, component);
            var firstFrames = new List<int>();
            var secondFrames = new List<int>();
            _IVideoCaptureEvents_FrameReceivedEventHandler first = firstFrames.Add;
            _IVideoCaptureEvents_FrameReceivedEventHandler second = secondFrames.Add;

            provider.FrameReceived += first;
            provider.FrameReceived += second;
            // Two subscriptions produce two separate sinks rather than one shared sink.
            Assert.Equal(new[] { 100, 101 }, component.Sinks.Keys);
            ((_IVideoCaptureEvents)component.Sinks[100]).FrameReceived(7);
            ((_IVideoCaptureEvents)component.Sinks[101]).FrameReceived(8);
            Assert.Equal(new[] { 7 }, firstFrames);
            Assert.Equal(new[] { 8 }, secondFrames);

            provider.FrameReceived -= first;
            // Removing the first handler drops only cookie 100, and the second handler's sink
            // stays advised and still delivers frame 9.
            Assert.Equal(new[] { 101 }, component.Sinks.Keys);
            ((_IVideoCaptureEvents)component.Sinks[101]).FrameReceived(9);
            Assert.Equal(new[] { 8, 9 }, secondFrames);

            ((IDisposable)provider).Dispose();
            // Dispose unadvises the sink left for the second handler, which is still attached.
            Assert.Empty(component.Sinks);
        }
    }
}
