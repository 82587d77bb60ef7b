/*
 * Checks that calls made through CIDv5Control.Raise reach two kinds of handler: those on
 * control.Events (the event provider) and those on an AxCIDv5 whose multicaster the constructor
 * advises on the same control. Xunit builds a new instance for each test, so each test gets a
 * fresh control and wrapper, and Dispose then releases the provider. Handlers copy their arguments
 * into locals, which the asserts compare against the raised values. One test uses a second control
 * so it can count the provider's sinks alone.
 */
namespace tests
{
    using System;
    using System.Collections.Generic;
    using Axcidv5callerid;
    using cidv5callerid;
    using stubs;
    using Xunit;

    /// <summary>
    /// Events raised by the unit (the stand-in's Raise) reach handlers on the event provider, which
    /// the stand-in creates from the ComEventInterface attribute, and on an AxCIDv5 whose
    /// multicaster is advised on the stand-in.
    /// </summary>
    public class EventTests : IDisposable
    {
        private readonly CIDv5Control control = new CIDv5Control();
        private readonly AxCIDv5 ax = new AxCIDv5();

        public EventTests()
        {
            int cookie;
            // The cookie is never used, so the multicaster stays advised for the whole test.
            control.Advise(new AxCIDv5EventMulticaster(ax), out cookie);
            // Raise does nothing until Start, so every test relies on this call.
            control.Start();
        }

        /// <summary>
        /// What the runtime does when it lets go of the control: Mono's domain unload fails on a
        /// connection point that is never released.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)control.Events).Dispose();
        }

        [Fact]
        public void CallerIDReachesBothKindsOfHandlerInOrder()
        {
            // The values are all distinct, so a field delivered in the wrong position fails the
            // comparison.
            string[] call = { "01", "1", "555-0100", "12/13 09:15", "ALICE" };
            string[] fromProvider = null;
            // The first use of Events creates the provider, and adding this handler advises its
            // sink.
            control.Events.OnCallerID += (deviceID, line, phoneNumber, dateTime, otherText) =>
                fromProvider = new[] { deviceID, line, phoneNumber, dateTime, otherText };
            object sender = null;
            ICIDv5Events_OnCallerIDEvent fromAx = null;
            ax.OnCallerID += (s, e) => { sender = s; fromAx = e; };

            // Raise calls each sink synchronously, so both locals are set when it returns.
            control.Raise(sink => sink.OnCallerID(call[0], call[1], call[2], call[3], call[4]));

            Assert.Equal(call, fromProvider);
            // The multicaster is expected to pass the AxCIDv5 itself as sender.
            Assert.Same(ax, sender);
            Assert.Equal(call, new[] { fromAx.deviceID, fromAx.line, fromAx.phoneNumber, fromAx.dateTime, fromAx.otherText });
        }

        [Fact]
        public void SignalLevelsReachBothKindsOfHandlerInOrder()
        {
            string[] levels = { "1", "2", "3", "4", "5", "6", "7", "8" };
            string[] fromProvider = null;
            control.Events.OnSignalA += (l1, l2, l3, l4, l5, l6, l7, l8) => fromProvider = new[] { l1, l2, l3, l4, l5, l6, l7, l8 };
            ICIDv5Events_OnSignalAEvent e = null;
            ax.OnSignalA += (s, args) => e = args;

            control.Raise(sink => sink.OnSignalA(levels[0], levels[1], levels[2], levels[3], levels[4], levels[5], levels[6], levels[7]));

            Assert.Equal(levels, fromProvider);
            Assert.Equal(levels, new[] { e.level1, e.level2, e.level3, e.level4, e.level5, e.level6, e.level7, e.level8 });
        }

        [Fact]
        public void KeySetByAHandlerGoesBackToTheControl()
        {
            short key = 97;
            cidv5callerid.ICIDv5Events_OnKeyPressEventHandler handler = (ref short k) => k = 66;
            control.Events.OnKeyPress += handler;
            // Sink order is not fixed here, but the multicaster has no key handler yet, so key
            // ends at 66 either way.
            control.Raise(sink => sink.OnKeyPress(ref key));
            Assert.Equal(66, key);

            // Removing the handler unadvises the provider's sink. Without this, the provider could
            // set key back to 66 after the wrapper sets 67.
            control.Events.OnKeyPress -= handler;
            ax.OnKeyPress += (s, e) => e.key = 67;
            control.Raise(sink => sink.OnKeyPress(ref key));
            Assert.Equal(67, key);
        }

        [Fact]
        public void PlainEventReachesOnlyItsOwnHandler()
        {
            List<string> heard = new List<string>();
            control.Events.OnDblClick += () => heard.Add("provider DblClick");
            control.Events.OnClick += () => heard.Add("provider Click");
            ax.OnDblClick += (s, e) => heard.Add("AxCIDv5 DblClick");
            ax.OnClick += (s, e) => heard.Add("AxCIDv5 Click");

            control.Raise(sink => sink.OnDblClick());
            // Neither side handles OnPaint, and the click handlers must not fire, so only the two
            // DblClick entries may appear.
            control.Raise(sink => sink.OnPaint());

            // Sorting is needed because the order of calls across sinks is not fixed.
            heard.Sort();
            Assert.Equal(new[] { "AxCIDv5 DblClick", "provider DblClick" }, heard);
        }

        [Fact]
        public void ProviderAdvisesOneSinkPerHandlerAndUnadvisesOnRemoveAndDispose()
        {
            // A second control with no multicaster advised, so Sinks counts only the provider's
            // sinks.
            CIDv5Control bare = new CIDv5Control();
            bare.Start();
            ICIDv5Events_Event events = bare.Events;
            int clicks = 0;
            ICIDv5Events_OnClickEventHandler handler = () => clicks++;

            events.OnClick += handler;
            events.OnClick += handler;
            Assert.Equal(2, Sinks(bare));
            // Removing a delegate that was never added leaves both sinks in place.
            events.OnClick -= () => { };
            Assert.Equal(2, Sinks(bare));
            events.OnClick -= handler;
            Assert.Equal(1, Sinks(bare));
            events.OnClick -= handler;
            Assert.Equal(0, Sinks(bare));

            events.OnClick += handler;
            // Each event has its own sink, so raising OnClick leaves clicks at 1 rather than 101.
            events.OnPaint += () => clicks += 100;
            bare.Raise(sink => sink.OnClick());
            Assert.Equal(1, clicks);

            ((IDisposable)events).Dispose();
            Assert.Equal(0, Sinks(bare));
            bare.Raise(sink => { sink.OnClick(); sink.OnPaint(); });
            // After Dispose no sink is left, so neither OnClick nor OnPaint changes clicks.
            Assert.Equal(1, clicks);
        }

        /// <summary>
        /// Counts advised sinks by raising a call that only increments count. It returns 0 on a
        /// control that was never started.
        /// </summary>
        private static int Sinks(CIDv5Control control)
        {
            int count = 0;
            control.Raise(sink => count++);
            return count;
        }
    }
}
