namespace Fenrobex.OPC
{
    /// <summary>
    /// OPC Cut Log Saw Data: masodik kapcsolat ugyanahhoz az OPC szerverhez
    /// </summary>
    public sealed class OPCCutLogData : OPCBaseClass
    {
        /// <summary>
        /// OPCCutLogData konstruktor
        /// </summary>
        /// <param name="srvName">OPC szerver neve</param>
        public OPCCutLogData(string srvName) : base(srvName) { }
    }
}
