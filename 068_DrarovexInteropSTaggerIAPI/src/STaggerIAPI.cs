/*
 * Supports subscribing to the server's event interface through COM connection points. The provider
 * keeps the server's IConnectionPointContainer, and Init looks up the connection point for a fixed
 * interface id and starts an empty sink list. Each sink helper holds the cookie needed to detach
 * it. Dispose unadvises every recorded sink and then releases the connection point.
 */
namespace Drarovex.Interop.STaggerIAPI
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DSTaggerIAPIEvents_SinkHelper : _DSTaggerIAPIEvents
    {
        /// <summary>
        /// This holds the cookie from Advise; it is 0 until set, and Dispose passes it to Unadvise.
        /// </summary>
        public int m_dwCookie;
        internal _DSTaggerIAPIEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed class _DSTaggerIAPIEvents_EventProvider : _DSTaggerIAPIEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint point = null;
            Guid riid = new Guid(new byte[] { 0x35, 0xa2, 0xcb, 15, 0xeb, 0x27, 0xd3, 0x11, 0x99, 0xd8, 0, 0xc0, 0x4f, 0x84, 0x39, 0x62 });
            // Until this lookup assigns m_ConnectionPoint, the field is null, and Dispose then
            // skips all unadvising.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _DSTaggerIAPIEvents_EventProvider(object RCWinIUnknown)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWinIUnknown;
        }

        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        foreach (_DSTaggerIAPIEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        this.m_aEventSinkHelpers.Clear();
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    // Setting the field to null makes a second Dispose skip the unadvise and
                    // release steps.
                    this.m_ConnectionPoint = null;
                }
            }
            GC.SuppressFinalize(this);
        }
    }
}
