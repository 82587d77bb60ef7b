/*
 * Turns .NET event subscriptions into COM connection-point advisories. The first subscription
 * looks up the connection point for ICIDv5Events. Each handler added after that gets its own sink
 * helper, advised separately and kept in a list with its cookie. Removing the last handler
 * releases the connection point, so the next subscription starts over. Every change runs under a
 * lock on the provider.
 */
namespace cidv5callerid
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed class ICIDv5Events_EventProvider : ICIDv5Events_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and reused by each later Init after the connection point has
        /// been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per added handler, in subscription order. It is null before the first add
        /// and again after the last removal or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sink is advised; AddSink checks this to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            Guid eventsInterfaceId = typeof(ICIDv5Events).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        private void AddSink(Action<ICIDv5Events_SinkHelper> assignDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Each handler gets a fresh sink, so adding the same handler twice advises two
                // sinks and raises it twice; each of those needs its own remove.
                ICIDv5Events_SinkHelper sink = new ICIDv5Events_SinkHelper();
                // The sink is advised before its delegate is set. An event arriving in between
                // reaches a sink whose delegate is still null, and the helper skips it.
                m_ConnectionPoint.Advise(sink, out sink.m_dwCookie);
                assignDelegate(sink);
                m_aEventSinkHelpers.Add(sink);
            }
        }

        private void RemoveSink(Func<ICIDv5Events_SinkHelper, Delegate> getDelegate, Delegate handler)
        {
            lock (this)
            {
                // Removing before any add, or after the last sink is gone, does nothing.
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    ICIDv5Events_SinkHelper sink = (ICIDv5Events_SinkHelper)m_aEventSinkHelpers[i];
                    // Only the first sink whose delegate for this event equals the handler is
                    // removed, which undoes one add. A handler that was never added leaves
                    // everything unchanged.
                    Delegate current = getDelegate(sink);
                    if (current != null && current.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        // count was read before RemoveAt, so 1 here means the list is now empty.
                        // For example, with one sink, count is 1, that sink is removed, and the
                        // connection point is released and set to null, so the next add calls Init
                        // again.
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        public event ICIDv5Events_OnActivateEventHandler OnActivate
        {
            add { AddSink(sink => sink.m_OnActivateDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnActivateDelegate, value); }
        }

        public event ICIDv5Events_OnClickEventHandler OnClick
        {
            add { AddSink(sink => sink.m_OnClickDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnClickDelegate, value); }
        }

        public event ICIDv5Events_OnCreateEventHandler OnCreate
        {
            add { AddSink(sink => sink.m_OnCreateDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnCreateDelegate, value); }
        }

        public event ICIDv5Events_OnDblClickEventHandler OnDblClick
        {
            add { AddSink(sink => sink.m_OnDblClickDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnDblClickDelegate, value); }
        }

        public event ICIDv5Events_OnDestroyEventHandler OnDestroy
        {
            add { AddSink(sink => sink.m_OnDestroyDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnDestroyDelegate, value); }
        }

        public event ICIDv5Events_OnDeactivateEventHandler OnDeactivate
        {
            add { AddSink(sink => sink.m_OnDeactivateDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnDeactivateDelegate, value); }
        }

        public event ICIDv5Events_OnKeyPressEventHandler OnKeyPress
        {
            add { AddSink(sink => sink.m_OnKeyPressDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnKeyPressDelegate, value); }
        }

        public event ICIDv5Events_OnPaintEventHandler OnPaint
        {
            add { AddSink(sink => sink.m_OnPaintDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnPaintDelegate, value); }
        }

        public event ICIDv5Events_OnCallerIDEventHandler OnCallerID
        {
            add { AddSink(sink => sink.m_OnCallerIDDelegate = value); }
            remove { RemoveSink(sink => sink.m_OnCallerIDDelegate, value); }
        }

        public event ICIDv5Events_OnSignalAEventHandler OnSignalA
        {
            add { AddSink(sink => sink.m_OnSignalADelegate = value); }
            remove { RemoveSink(sink => sink.m_OnSignalADelegate, value); }
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point, as RemoveSink does
        /// for the last sink.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (ICIDv5Events_SinkHelper sink in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object is not an IConnectionPointContainer.
        /// The connection point itself is not looked up until the first add.
        /// </summary>
        public ICIDv5Events_EventProvider(object connectionPointContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
        }
    }
}
