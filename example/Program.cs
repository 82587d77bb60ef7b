namespace example
{
    using System;
    using Axcidv5callerid;
    using stubs;

    /// <summary>
    /// Hosts the control (the stand-in of stubs/), sends each argument as a command, then reports
    /// each line of standard input, deviceID,line,number,dateTime,text, as a call from the unit.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            CIDv5Control control = new CIDv5Control();
            control.Events.OnCallerID += (deviceID, line, phoneNumber, dateTime, otherText) =>
                Console.WriteLine("event provider: {0} {1} {2} {3} {4}", deviceID, line, phoneNumber, dateTime, otherText);

            AxCIDv5 ax = new AxCIDv5();
            ax.OnCallerID += (sender, e) =>
                Console.WriteLine("AxCIDv5: {0} {1} {2} {3} {4}", e.deviceID, e.line, e.phoneNumber, e.dateTime, e.otherText);
            // What AxHost's CreateSink does on Windows.
            int cookie;
            control.Advise(new AxCIDv5EventMulticaster(ax), out cookie);

            control.Start();
            foreach (string command in args)
            {
                Console.WriteLine("{0}: {1}", command, control.Command(command));
            }
            string call;
            while ((call = Console.ReadLine()) != null)
            {
                string[] fields = call.Split(',');
                control.Raise(sink => sink.OnCallerID(fields[0], fields[1], fields[2], fields[3], fields[4]));
            }
        }
    }
}
