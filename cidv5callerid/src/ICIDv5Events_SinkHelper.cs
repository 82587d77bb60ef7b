/*
 * Receives COM event calls from the control and forwards each one to a managed delegate. The event
 * provider creates one helper per subscription, advises it, stores the returned cookie here and
 * sets one delegate field. Each event method calls its delegate if it is set and otherwise
 * returns. As a result, a sink reacts only to the events whose fields were assigned.
 */
namespace cidv5callerid
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden keeps the type out of type-library browsers. ClassInterfaceType.None exposes only
    /// ICIDv5Events to COM callers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ICIDv5Events_SinkHelper : ICIDv5Events
    {
        /// <summary>
        /// Cookie returned by Advise; the provider passes it to Unadvise to detach this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// These fields are public so the provider's lambdas can assign them, and read them back
        /// when matching a handler on remove.
        /// </summary>
        public ICIDv5Events_OnActivateEventHandler m_OnActivateDelegate;
        public ICIDv5Events_OnClickEventHandler m_OnClickDelegate;
        public ICIDv5Events_OnCreateEventHandler m_OnCreateDelegate;
        public ICIDv5Events_OnDblClickEventHandler m_OnDblClickDelegate;
        public ICIDv5Events_OnDestroyEventHandler m_OnDestroyDelegate;
        public ICIDv5Events_OnDeactivateEventHandler m_OnDeactivateDelegate;
        public ICIDv5Events_OnKeyPressEventHandler m_OnKeyPressDelegate;
        public ICIDv5Events_OnPaintEventHandler m_OnPaintDelegate;
        public ICIDv5Events_OnCallerIDEventHandler m_OnCallerIDDelegate;
        public ICIDv5Events_OnSignalAEventHandler m_OnSignalADelegate;

        /// <summary>
        /// Starts with no delegates and a zero cookie; AddSink fills in both.
        /// </summary>
        internal ICIDv5Events_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnActivateDelegate = null;
            m_OnClickDelegate = null;
            m_OnCreateDelegate = null;
            m_OnDblClickDelegate = null;
            m_OnDestroyDelegate = null;
            m_OnDeactivateDelegate = null;
            m_OnKeyPressDelegate = null;
            m_OnPaintDelegate = null;
            m_OnCallerIDDelegate = null;
            m_OnSignalADelegate = null;
        }

        public void OnActivate()
        {
            if (m_OnActivateDelegate != null)
            {
                m_OnActivateDelegate();
            }
        }

        /// <summary>
        /// All five arguments are passed through unchanged, with no checks.
        /// </summary>
        public void OnCallerID(string deviceID, string line, string phoneNumber, [MarshalAs(UnmanagedType.BStr)] string dateTime, [MarshalAs(UnmanagedType.BStr)] string otherText)
        {
            if (m_OnCallerIDDelegate != null)
            {
                m_OnCallerIDDelegate(deviceID, line, phoneNumber, dateTime, otherText);
            }
        }

        public void OnClick()
        {
            if (m_OnClickDelegate != null)
            {
                m_OnClickDelegate();
            }
        }

        public void OnCreate()
        {
            if (m_OnCreateDelegate != null)
            {
                m_OnCreateDelegate();
            }
        }

        public void OnDblClick()
        {
            if (m_OnDblClickDelegate != null)
            {
                m_OnDblClickDelegate();
            }
        }

        public void OnDeactivate()
        {
            if (m_OnDeactivateDelegate != null)
            {
                m_OnDeactivateDelegate();
            }
        }

        public void OnDestroy()
        {
            if (m_OnDestroyDelegate != null)
            {
                m_OnDestroyDelegate();
            }
        }

        /// <summary>
        /// keyAscii is passed by reference, so a value the handler writes back is returned to the
        /// control.
        /// </summary>
        public void OnKeyPress(ref short keyAscii)
        {
            if (m_OnKeyPressDelegate != null)
            {
                m_OnKeyPressDelegate(ref keyAscii);
            }
        }

        public void OnPaint()
        {
            if (m_OnPaintDelegate != null)
            {
                m_OnPaintDelegate();
            }
        }

        public void OnSignalA(string level1, string level2, string level3, [MarshalAs(UnmanagedType.BStr)] string level4, [MarshalAs(UnmanagedType.BStr)] string level5, [MarshalAs(UnmanagedType.BStr)] string level6, [MarshalAs(UnmanagedType.BStr)] string level7, [MarshalAs(UnmanagedType.BStr)] string level8)
        {
            if (m_OnSignalADelegate != null)
            {
                m_OnSignalADelegate(level1, level2, level3, level4, level5, level6, level7, level8);
            }
        }
    }
}
