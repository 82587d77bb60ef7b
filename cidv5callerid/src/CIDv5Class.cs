/*
 * Exposes a COM caller-ID control to .NET. CIDv5Class is the wrapper class, and the runtime
 * forwards each of its extern members to the COM object. ICIDv5 is the control's dual interface,
 * and CIDv5 joins it with the event interface. No managed logic runs here: calls go straight to
 * the control, and events come back through the source interface named on the class.
 */
namespace cidv5callerid
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names ICIDv5Events as the outgoing interface, so the events declared
    /// below are tied to the control's connection point for that interface.
    /// </summary>
    [ComImport]
    [Guid("eea18052-171f-4293-8598-ab6e1d7257b2")]
    [ComSourceInterfaces("cidv5callerid.ICIDv5Events\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CIDv5Class : ICIDv5, CIDv5, ICIDv5Events_Event
    {
        /// <summary>
        /// DispId -552 is the standard dispatch id for an About box.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Sends a string to the control and returns its string reply; both directions are
        /// marshalled as BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(220)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Command([MarshalAs(UnmanagedType.BStr), In] string Command);

        /// <summary>
        /// DispId -512 is the standard Font property id. get_Font, let_Font and set_Font are its
        /// get, put-by-value and put-by-reference accessors, and all three share that id.
        /// </summary>
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp get_Font();

        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Font([ComAliasName("stdole.IFontDisp"), In, MarshalAs(UnmanagedType.Interface)] stdole.IFontDisp Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(217)]
        public virtual extern void Start();

        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Font([ComAliasName("stdole.IFontDisp"), MarshalAs(UnmanagedType.Interface), In] ref stdole.IFontDisp Value);

        /// <summary>
        /// The events are extern, so no code in this class stores handlers; subscribing goes
        /// through the runtime's COM event support.
        /// </summary>
        public virtual extern event ICIDv5Events_OnActivateEventHandler OnActivate;
        public virtual extern event ICIDv5Events_OnClickEventHandler OnClick;
        public virtual extern event ICIDv5Events_OnCreateEventHandler OnCreate;
        public virtual extern event ICIDv5Events_OnDblClickEventHandler OnDblClick;
        public virtual extern event ICIDv5Events_OnDestroyEventHandler OnDestroy;
        public virtual extern event ICIDv5Events_OnDeactivateEventHandler OnDeactivate;
        public virtual extern event ICIDv5Events_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event ICIDv5Events_OnPaintEventHandler OnPaint;
        public virtual extern event ICIDv5Events_OnCallerIDEventHandler OnCallerID;
        public virtual extern event ICIDv5Events_OnSignalAEventHandler OnSignalA;
    }

    /// <summary>
    /// The coclass interface: new CIDv5() creates a CIDv5Class.
    /// </summary>
    [ComImport]
    [Guid("0a16189e-10e9-4a76-8d2d-0a8f1ad4729a")]
    [CoClass(typeof(CIDv5Class))]
    public interface CIDv5 : ICIDv5, ICIDv5Events_Event
    {
    }

    /// <summary>
    /// Shares its GUID with CIDv5. The interface is dual, so callers may bind through the vtable,
    /// and the order of the members below fixes their slots; reordering them would call the wrong
    /// methods on the control.
    /// </summary>
    [ComImport]
    [Guid("0a16189e-10e9-4a76-8d2d-0a8f1ad4729a")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICIDv5
    {
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.IFontDisp")]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.IFontDisp get_Font();
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)]
        void let_Font([ComAliasName("stdole.IFontDisp"), In, MarshalAs(UnmanagedType.Interface)] stdole.IFontDisp Value);
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Font([ComAliasName("stdole.IFontDisp"), In, MarshalAs(UnmanagedType.Interface)] ref stdole.IFontDisp Value);
        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall)]
        void AboutBox();
        [DispId(217), MethodImpl(MethodImplOptions.InternalCall)]
        void Start();
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Command([MarshalAs(UnmanagedType.BStr), In] string Command);
    }
}
