// Stand-in for the OPC DA Automation wrapper (namespace OPCAutomation), the OPC server and the saw's
// PLC behind it, none of which can be had here. It holds only the members Fenrobex.OPC.OPCBaseClass
// calls. Every OPCServer connected under the same server name shares one table of item values, so
// what one connection writes is what another reads; an item never written reads as null. Safe to use
// from several threads.
using System;
using System.Collections.Generic;

namespace OPCAutomation
{
    public enum OPCDataSource
    {
        OPCDevice = 2
    }

    public class OPCServer
    {
        private static readonly Dictionary<string, Dictionary<string, object>> servers =
            new Dictionary<string, Dictionary<string, object>>();

        public OPCGroups OPCGroups { get; private set; }

        public void Connect(string progID, object node)
        {
            Dictionary<string, object> values;
            lock (servers)
            {
                if (!servers.TryGetValue(progID, out values))
                {
                    values = new Dictionary<string, object>();
                    servers.Add(progID, values);
                }
            }
            OPCGroups = new OPCGroups(values);
        }
    }

    public class OPCGroups
    {
        private readonly Dictionary<string, object> values;

        internal OPCGroups(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public OPCGroup Add(object name)
        {
            return new OPCGroup(values);
        }
    }

    public class OPCGroup
    {
        internal OPCGroup(Dictionary<string, object> values)
        {
            OPCItems = new OPCItems(values);
        }

        public OPCItems OPCItems { get; private set; }
    }

    public class OPCItems
    {
        private readonly Dictionary<string, object> values;

        internal OPCItems(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public OPCItem AddItem(string itemID, int clientHandle)
        {
            return new OPCItem(values, itemID);
        }
    }

    public class OPCItem
    {
        // OPC DA quality "good"
        private const short QualityGood = 192;

        private readonly Dictionary<string, object> values;
        private readonly string itemID;

        internal OPCItem(Dictionary<string, object> values, string itemID)
        {
            this.values = values;
            this.itemID = itemID;
        }

        public void Read(short source, out object value, out object quality, out object timeStamp)
        {
            lock (values)
            {
                values.TryGetValue(itemID, out value);
            }
            quality = QualityGood;
            timeStamp = DateTime.Now;
        }

        public void Write(object value)
        {
            lock (values)
            {
                values[itemID] = value;
            }
        }
    }
}
