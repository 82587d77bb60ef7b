/*
 * Wraps the caller ID ActiveX control for Windows Forms. AxHost creates the control from the
 * CLSID, then calls CreateSink to advise an AxCIDv5EventMulticaster on the control's ICIDv5Events
 * connection point, and DetachSink to disconnect it. The multicaster calls the internal RaiseOnOn
 * methods, and each one invokes the matching public event only when a handler is attached. The
 * three event classes at the end carry the arguments in public fields, so a handler can change
 * them; the key test shows a change to key reaching the control.
 */
using System;
using System.Windows.Forms;

namespace Axcidv5callerid
{
		/// <summary>
		/// Windows Forms wrapper of the control. Its events are raised by the AxCIDv5EventMulticaster
		/// that CreateSink advises on the control's connection point.
		/// </summary>
		[AxHost.Clsid("{eea18052-171f-4293-8598-ab6e1d7257b2}")]
		public class AxCIDv5 : AxHost
		{

			private AxCIDv5EventMulticaster eventMulticaster;

			/// <summary>
			/// The cookie is non-null only between CreateSink and DetachSink. DetachSink nulls it
			/// after disconnecting, so a second DetachSink call does nothing.
			/// </summary>
			private AxHost.ConnectionPointCookie cookie;

			/// <summary>
			/// The CLSID string must match the AxHost.Clsid attribute above.
			/// </summary>
			public AxCIDv5() : base("eea18052-171f-4293-8598-ab6e1d7257b2")
			{
			}

			public event EventHandler OnActivate;

			/// <summary>
			/// new hides Control's protected OnClick method of the same name. Inside this class and
			/// its subclasses, OnClick names this event; OnKeyPress and OnPaint below work the same
			/// way.
			/// </summary>
			public new event EventHandler OnClick;

			public event EventHandler OnCreate;

			public event EventHandler OnDblClick;

			public event EventHandler OnDestroy;

			public event EventHandler OnDeactivate;

			public new event ICIDv5Events_OnKeyPressEventHandler OnKeyPress;

			public new event EventHandler OnPaint;

			public event ICIDv5Events_OnCallerIDEventHandler OnCallerID;

			public event ICIDv5Events_OnSignalAEventHandler OnSignalA;

			protected override void CreateSink()
			{
				this.eventMulticaster = new AxCIDv5EventMulticaster(this);
				// Connects the multicaster to the live control object from GetOcx for the
				// ICIDv5Events interface. The cookie returned is what DetachSink later
				// disconnects.
				this.cookie = new AxHost.ConnectionPointCookie(this.GetOcx(), this.eventMulticaster, typeof(cidv5callerid.ICIDv5Events));
			}

			protected override void DetachSink()
			{
				if (this.cookie != null)
				{
					this.cookie.Disconnect();
					this.cookie = null;
				}
			}

			/// <summary>
			/// The multicaster calls this and each RaiseOnOn method below when the control fires.
			/// With no handler attached, the call is dropped.
			/// </summary>
			internal void RaiseOnOnActivate(object sender, EventArgs e)
			{
				if (this.OnActivate != null)
				{
					this.OnActivate(sender, e);
				}
			}

			internal void RaiseOnOnClick(object sender, EventArgs e)
			{
				if (this.OnClick != null)
				{
					this.OnClick(sender, e);
				}
			}

			internal void RaiseOnOnCreate(object sender, EventArgs e)
			{
				if (this.OnCreate != null)
				{
					this.OnCreate(sender, e);
				}
			}

			internal void RaiseOnOnDblClick(object sender, EventArgs e)
			{
				if (this.OnDblClick != null)
				{
					this.OnDblClick(sender, e);
				}
			}

			internal void RaiseOnOnDestroy(object sender, EventArgs e)
			{
				if (this.OnDestroy != null)
				{
					this.OnDestroy(sender, e);
				}
			}

			internal void RaiseOnOnDeactivate(object sender, EventArgs e)
			{
				if (this.OnDeactivate != null)
				{
					this.OnDeactivate(sender, e);
				}
			}

			/// <summary>
			/// e is a mutable object. A handler that sets e.key leaves the new value in e after
			/// this returns, and KeySetByAHandlerGoesBackToTheControl expects that value to reach
			/// the control's ref argument.
			/// </summary>
			internal void RaiseOnOnKeyPress(object sender, ICIDv5Events_OnKeyPressEvent e)
			{
				if (this.OnKeyPress != null)
				{
					this.OnKeyPress(sender, e);
				}
			}

			internal void RaiseOnOnPaint(object sender, EventArgs e)
			{
				if (this.OnPaint != null)
				{
					this.OnPaint(sender, e);
				}
			}

			internal void RaiseOnOnCallerID(object sender, ICIDv5Events_OnCallerIDEvent e)
			{
				if (this.OnCallerID != null)
				{
					this.OnCallerID(sender, e);
				}
			}

			internal void RaiseOnOnSignalA(object sender, ICIDv5Events_OnSignalAEvent e)
			{
				if (this.OnSignalA != null)
				{
					this.OnSignalA(sender, e);
				}
			}
		}

		/// <summary>
		/// key holds the value of the control's ref short argument, and handlers may overwrite it.
		/// </summary>
		public class ICIDv5Events_OnKeyPressEvent
		{
			public short key;

			public ICIDv5Events_OnKeyPressEvent(short key)
			{
				this.key = key;
			}
		}

		/// <summary>
		/// The five strings arrive in the order the control passes them, unparsed; a null passes
		/// through unchanged.
		/// </summary>
		public class ICIDv5Events_OnCallerIDEvent
		{
			public string deviceID;
			public string line;
			public string phoneNumber;
			public string dateTime;
			public string otherText;

			public ICIDv5Events_OnCallerIDEvent(string deviceID, string line, string phoneNumber, string dateTime, string otherText)
			{
				this.deviceID = deviceID;
				this.line = line;
				this.phoneNumber = phoneNumber;
				this.dateTime = dateTime;
				this.otherText = otherText;
			}
		}

		/// <summary>
		/// Holds the eight level strings of OnSignalA in argument order, with no conversion.
		/// </summary>
		public class ICIDv5Events_OnSignalAEvent
		{
			public string level1;
			public string level2;
			public string level3;
			public string level4;
			public string level5;
			public string level6;
			public string level7;
			public string level8;

			public ICIDv5Events_OnSignalAEvent(string level1, string level2, string level3, string level4, string level5, string level6, string level7, string level8)
			{
				this.level1 = level1;
				this.level2 = level2;
				this.level3 = level3;
				this.level4 = level4;
				this.level5 = level5;
				this.level6 = level6;
				this.level7 = level7;
				this.level8 = level8;
			}
		}
}
