// Stand-in for the caller ID ActiveX control and the caller ID unit behind it, which can't be had
// here: it answers the control's methods and its connection point for ICIDv5Events, and Raise
// plays the unit's part.
namespace stubs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using cidv5callerid;

    public class CIDv5Control : ICIDv5, IConnectionPointContainer, IConnectionPoint
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        private readonly Dictionary<int, ICIDv5Events> sinks = new Dictionary<int, ICIDv5Events>();
        private int lastCookie;
        private bool started;
        private stdole.IFontDisp font;
        private ICIDv5Events_Event events;

        /// <summary>
        /// What the runtime does for a COM object: the provider named by ICIDv5Events_Event's
        /// ComEventInterface attribute, created once over this control.
        /// </summary>
        public ICIDv5Events_Event Events
        {
            get
            {
                if (events == null)
                {
                    ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(ICIDv5Events_Event), typeof(ComEventInterfaceAttribute));
                    events = (ICIDv5Events_Event)Activator.CreateInstance(attribute.EventProvider, this);
                }
                return events;
            }
        }

        /// <summary>
        /// The unit's part: calls the event on every advised sink, once the control is started.
        /// </summary>
        public void Raise(Action<ICIDv5Events> callEvent)
        {
            if (!started)
            {
                return;
            }
            foreach (ICIDv5Events sink in new List<ICIDv5Events>(sinks.Values))
            {
                callEvent(sink);
            }
        }

        public stdole.IFontDisp get_Font() { return font; }
        public void let_Font(stdole.IFontDisp Value) { font = Value; }
        public void set_Font(ref stdole.IFontDisp Value) { font = Value; }
        public void AboutBox() { Console.WriteLine("CIDv5Control: stand-in for the caller ID control."); }
        public void Start() { started = true; }
        public string Command(string Command) { return Command; }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(ICIDv5Events).GUID)
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            // Handed out as a COM object, as the real control does, so that the provider can
            // release it.
            ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(this), typeof(ConnectionPointObject));
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (ICIDv5Events)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }

        [ComImport]
        [Guid("5f3c8b2e-6a41-4d7e-9b0c-2e8d41a7c913")]
        private class ConnectionPointObject
        {
        }
    }
}
