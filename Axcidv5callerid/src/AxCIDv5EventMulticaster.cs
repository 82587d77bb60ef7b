/*
 * Receives COM event callbacks from the cidv5callerid control through ICIDv5Events and forwards
 * each one to the owning AxCIDv5 wrapper as a .NET event, with the wrapper as sender. Callbacks
 * without data raise with a fresh EventArgs, while callbacks with data first wrap their arguments
 * in an event object. The delegates at the end define the handler signatures for those
 * data-carrying events.
 */
using System;
using System.Runtime.InteropServices;

namespace Axcidv5callerid
{
		/// <summary>
		/// ClassInterfaceType.None exposes only the implemented event interface to COM, not a
		/// generated class interface.
		/// </summary>
		[ClassInterface(ClassInterfaceType.None)]
		public class AxCIDv5EventMulticaster : cidv5callerid.ICIDv5Events
		{

			/// <summary>
			/// Every callback dereferences this, so it must be set before any event arrives.
			/// </summary>
			private AxCIDv5 parent;
	
			public AxCIDv5EventMulticaster(AxCIDv5 parent)
			{
				this.parent = parent;
			}
	
			public virtual void OnActivate()
			{
				parent.RaiseOnOnActivate(parent, new EventArgs());
			}
	
			public virtual void OnClick()
			{
				parent.RaiseOnOnClick(parent, new EventArgs());
			}
	
			public virtual void OnCreate()
			{
				parent.RaiseOnOnCreate(parent, new EventArgs());
			}
	
			public virtual void OnDblClick()
			{
				parent.RaiseOnOnDblClick(parent, new EventArgs());
			}
	
			public virtual void OnDestroy()
			{
				parent.RaiseOnOnDestroy(parent, new EventArgs());
			}
	
			public virtual void OnDeactivate()
			{
				parent.RaiseOnOnDeactivate(parent, new EventArgs());
			}
	
			public virtual void OnKeyPress(ref short key)
			{
				ICIDv5Events_OnKeyPressEvent e = new ICIDv5Events_OnKeyPressEvent(key);
				parent.RaiseOnOnKeyPress(parent, e);
				// Whatever e.key holds after the handlers run is returned to the caller through
				// the ref parameter.
				key = e.key;
			}
	
			public virtual void OnPaint()
			{
				parent.RaiseOnOnPaint(parent, new EventArgs());
			}
	
			public virtual void OnCallerID(string deviceID, string line, string phoneNumber, string dateTime, string otherText)
			{
				ICIDv5Events_OnCallerIDEvent e = new ICIDv5Events_OnCallerIDEvent(deviceID, line, phoneNumber, dateTime, otherText);
				parent.RaiseOnOnCallerID(parent, e);
			}
	
			public virtual void OnSignalA(string level1, string level2, string level3, string level4, string level5, string level6, string level7, string level8)
			{
				ICIDv5Events_OnSignalAEvent e = new ICIDv5Events_OnSignalAEvent(level1, level2, level3, level4, level5, level6, level7, level8);
				parent.RaiseOnOnSignalA(parent, e);
			}
		}

		public delegate void ICIDv5Events_OnCallerIDEventHandler(object sender, ICIDv5Events_OnCallerIDEvent e);
		public delegate void ICIDv5Events_OnKeyPressEventHandler(object sender, ICIDv5Events_OnKeyPressEvent e);
		public delegate void ICIDv5Events_OnSignalAEventHandler(object sender, ICIDv5Events_OnSignalAEvent e);
}
