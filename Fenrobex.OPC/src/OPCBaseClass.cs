using System;
using System.Collections.Generic;
using OPCAutomation;

namespace Fenrobex.OPC
{
    /// <summary>
    /// OPC DA kliens: egy OPC szerverhez kapcsolodik es annak itemjeit olvassa, irja
    /// </summary>
    public class OPCBaseClass
    {
        private readonly OPCGroup group;

        //Minden item egyszer kerul a csoportba, a scan timer szalarol is olvassuk
        private readonly Dictionary<string, OPCItem> items = new Dictionary<string, OPCItem>();

        /// <summary>
        /// OPCBaseClass konstruktor
        /// </summary>
        /// <param name="srvName">OPC szerver neve (ProgID)</param>
        public OPCBaseClass(string srvName)
        {
            OPCServer server = new OPCServer();
            server.Connect(srvName, "");
            group = server.OPCGroups.Add(GetType().Name);
        }

        /// <summary>
        /// Az item erteke szovegkent; a meg nem irt item ures szoveg
        /// </summary>
        /// <param name="itemID">Az item azonositoja, pl. PLC_COM.M.M1000</param>
        public string DataRead(string itemID)
        {
            object value, quality, timeStamp;
            Item(itemID).Read((short)OPCDataSource.OPCDevice, out value, out quality, out timeStamp);
            return Convert.ToString(value);
        }

        /// <summary>
        /// Az item irasa
        /// </summary>
        /// <param name="itemID">Az item azonositoja, pl. PLC_COM.M.M1000</param>
        /// <param name="value">Az uj ertek</param>
        public void DataWrite(string itemID, string value)
        {
            Item(itemID).Write(value);
        }

        private OPCItem Item(string itemID)
        {
            lock (items)
            {
                OPCItem item;
                if (!items.TryGetValue(itemID, out item))
                {
                    item = group.OPCItems.AddItem(itemID, items.Count + 1);
                    items.Add(itemID, item);
                }
                return item;
            }
        }
    }
}
