using System;
using System.Threading;
using Fenrobex.OPC;
using Xunit;

namespace Fenrobex.Tests
{
    // Each test plays the PLC on a server name of its own, through a second OPC connection.
    public class OPCProxyTests
    {
        // Long enough for at least one tick of OPCProxy's one-second scan timer.
        const int Tick = 2500;

        // PlcStateChanged events raised so far, on the timer thread.
        int events;

        OPCProxy Watch(string serverName)
        {
            OPCProxy proxy = new OPCProxy(serverName);
            proxy.PlcStateChanged += () => Interlocked.Increment(ref events);
            proxy.PlcStateChangedEnable = true;
            return proxy;
        }

        // The event count, once it reaches expected or after five seconds.
        int Events(int expected = 0)
        {
            for (int waited = 0; Volatile.Read(ref events) < expected && waited < 5000; waited += 50)
            {
                Thread.Sleep(50);
            }
            return Volatile.Read(ref events);
        }

        [Fact]
        public void CycleEndRaisesPlcStateChangedAndRegistersReadBack()
        {
            OPCBaseClass plc = new OPCBaseClass("cycle");
            for (int i = 0; i < 10; i++)
            {
                plc.DataWrite("PLC_COM.DR.D199" + i, (100 + i).ToString());
            }
            plc.DataWrite("PLC_COM.M.M1000", "1");
            plc.DataWrite("PLC_COM.M.M1003", "1");

            OPCProxy proxy = Watch("cycle");

            Assert.Equal(1, Events(1));
            proxy.StopScan();
            Assert.Equal(new[] { 100, 101, 102, 103, 104, 105, 106, 107, 108, 109 },
                new[] { proxy.SED, proxy.LED, proxy.Taper, proxy.Length, proxy.MaxRezVertikal,
                    proxy.ReznaSkaraVertikal, proxy.MinLevel, proxy.MaxRezHorizontal,
                    proxy.ReznaSkaraHorizontal, proxy.IDCode });
        }

        [Fact]
        public void EventFiresOnlyWhenBothFlagsRiseWhileEnabled()
        {
            OPCBaseClass plc = new OPCBaseClass("rules");
            plc.DataWrite("PLC_COM.M.M1000", "1");
            plc.DataWrite("PLC_COM.M.M1003", "0");
            OPCProxy proxy = Watch("rules");

            Thread.Sleep(Tick);
            Assert.Equal(0, Events());

            plc.DataWrite("PLC_COM.M.M1003", "1");
            Assert.Equal(1, Events(1));
            Thread.Sleep(Tick);
            Assert.Equal(1, Events());

            plc.DataWrite("PLC_COM.M.M1003", "0");
            Thread.Sleep(Tick);
            plc.DataWrite("PLC_COM.M.M1003", "1");
            Assert.Equal(2, Events(2));

            plc.DataWrite("PLC_COM.M.M1000", "0");
            Thread.Sleep(Tick);
            proxy.PlcStateChangedEnable = false;
            proxy.StartScan();
            plc.DataWrite("PLC_COM.M.M1000", "1");
            Thread.Sleep(Tick);
            Assert.Equal(2, Events());

            proxy.PlcStateChangedEnable = true;
            plc.DataWrite("PLC_COM.M.M1000", "0");
            Thread.Sleep(Tick);
            proxy.StopScan();
            plc.DataWrite("PLC_COM.M.M1000", "1");
            Thread.Sleep(Tick);
            Assert.Equal(2, Events());
        }

        [Fact]
        public void FlagsWriteOneAndZeroAndRegistersNeedNumbers()
        {
            OPCBaseClass plc = new OPCBaseClass("encoding");
            OPCProxy proxy = new OPCProxy("encoding", false);

            proxy.PLCReady = true;
            proxy.Scanned = true;
            Assert.Equal("1", plc.DataRead("PLC_COM.M.M1000"));
            Assert.Equal("1", plc.DataRead("PLC_COM.M.M1003"));
            Assert.True(proxy.PLCReady && proxy.Scanned);

            proxy.PLCReady = false;
            proxy.Scanned = false;
            Assert.Equal("0", plc.DataRead("PLC_COM.M.M1000"));
            Assert.Equal("0", plc.DataRead("PLC_COM.M.M1003"));
            Assert.False(proxy.PLCReady || proxy.Scanned);

            plc.DataWrite("PLC_COM.DR.D1993", "12.5");
            Assert.Throws<FormatException>(() => proxy.Length);
        }
    }
}
