using System;
using System.Threading;
using Fenrobex.OPC;

namespace OPCExample
{
    class Program
    {
        const string ServerName = "Fenrobex.Saw.OPC";

        /// <summary>
        /// Plays the PLC: writes each ITEM=VALUE argument into the OPC server, then waits for
        /// OPCProxy's PlcStateChanged and prints the cut registers.
        /// </summary>
        static int Main(string[] args)
        {
            OPCBaseClass plc = new OPCBaseClass(ServerName);
            foreach (string arg in args)
            {
                string[] item = arg.Split(new[] { '=' }, 2);
                plc.DataWrite(item[0], item[1]);
            }

            OPCProxy proxy = new OPCProxy(ServerName);
            ManualResetEvent cycleEnded = new ManualResetEvent(false);
            proxy.PlcStateChanged += () =>
            {
                proxy.StopScan();
                Console.WriteLine("SED={0} LED={1} Taper={2} Length={3} MaxRezVertikal={4}",
                    proxy.SED, proxy.LED, proxy.Taper, proxy.Length, proxy.MaxRezVertikal);
                Console.WriteLine("ReznaSkaraVertikal={0} MinLevel={1} MaxRezHorizontal={2} ReznaSkaraHorizontal={3} IDCode={4}",
                    proxy.ReznaSkaraVertikal, proxy.MinLevel, proxy.MaxRezHorizontal, proxy.ReznaSkaraHorizontal, proxy.IDCode);
                cycleEnded.Set();
            };
            proxy.PlcStateChangedEnable = true;

            if (!cycleEnded.WaitOne(5000))
            {
                Console.WriteLine("No PLC cycle ended within 5 seconds: PLC_COM.M.M1000 and PLC_COM.M.M1003 must both be \"1\", and PLC_COM.DR.D1990 to D1999 numbers.");
                return 1;
            }
            return 0;
        }
    }
}
