/*
 * Declares the control's COM events in two forms. ICIDv5Events is the dispinterface that a sink
 * implements and the control calls. ICIDv5Events_Event exposes each of its ten methods as a .NET
 * event, through a delegate of the same name and signature. Adding a handler there goes through
 * ICIDv5Events_EventProvider, which the tests show advising one sink per handler and unadvising on
 * removal or Dispose.
 */
namespace cidv5callerid
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The control's event dispinterface, which the control calls on every sink advised on its
    /// connection point.
    /// </summary>
    [ComImport]
    [Guid("b6a36c9a-ef2d-4cef-af6e-d6ddd2f91cc4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICIDv5Events
    {
        void OnActivate();
        void OnClick();
        void OnCreate();
        void OnDblClick();
        void OnDestroy();
        void OnDeactivate();
        /// <summary>
        /// Because key is ref, a sink can change it and the control sees the new value: the tests
        /// raise 97 and get back 66.
        /// </summary>
        void OnKeyPress(ref short key);
        void OnPaint();
        /// <summary>
        /// All five values are strings as the unit sends them; dateTime is not parsed into a date.
        /// </summary>
        void OnCallerID(string deviceID, string line, string phoneNumber, string dateTime, string otherText);
        void OnSignalA(string level1, string level2, string level3, string level4, string level5, string level6, string level7, string level8);
    }

    public delegate void ICIDv5Events_OnActivateEventHandler();
    public delegate void ICIDv5Events_OnClickEventHandler();
    public delegate void ICIDv5Events_OnCreateEventHandler();
    public delegate void ICIDv5Events_OnDblClickEventHandler();
    public delegate void ICIDv5Events_OnDestroyEventHandler();
    public delegate void ICIDv5Events_OnDeactivateEventHandler();
    /// <summary>
    /// Keeps ref so that a provider handler's write to key goes back through the sink to the
    /// control.
    /// </summary>
    public delegate void ICIDv5Events_OnKeyPressEventHandler(ref short key);
    public delegate void ICIDv5Events_OnPaintEventHandler();
    public delegate void ICIDv5Events_OnCallerIDEventHandler(string deviceID, string line, string phoneNumber, string dateTime, string otherText);
    public delegate void ICIDv5Events_OnSignalAEventHandler(string level1, string level2, string level3, string level4, string level5, string level6, string level7, string level8);

    /// <summary>
    /// The .NET events of ICIDv5Events. ComEventInterface tells the runtime which provider joins
    /// them to a COM object's connection point.
    /// </summary>
    [ComEventInterface(typeof(ICIDv5Events), typeof(ICIDv5Events_EventProvider))]
    public interface ICIDv5Events_Event
    {
        /// <summary>
        /// Unlike AxCIDv5's events, these handlers get no sender and no event object, only the raw
        /// arguments.
        /// </summary>
        event ICIDv5Events_OnActivateEventHandler OnActivate;
        event ICIDv5Events_OnClickEventHandler OnClick;
        event ICIDv5Events_OnCreateEventHandler OnCreate;
        event ICIDv5Events_OnDblClickEventHandler OnDblClick;
        event ICIDv5Events_OnDestroyEventHandler OnDestroy;
        event ICIDv5Events_OnDeactivateEventHandler OnDeactivate;
        event ICIDv5Events_OnKeyPressEventHandler OnKeyPress;
        event ICIDv5Events_OnPaintEventHandler OnPaint;
        event ICIDv5Events_OnCallerIDEventHandler OnCallerID;
        event ICIDv5Events_OnSignalAEventHandler OnSignalA;
    }
}
