// Stand-in for VistaDB.Provider (VistaDB's ADO.NET provider): the connection string of the
// stand-in's database file (Data Source, Password, Connect Timeout).
using System;
using System.Data.Common;

namespace VistaDB.Provider
{
    public class VistaDBConnectionStringBuilder : DbConnectionStringBuilder
    {
        public VistaDBConnectionStringBuilder()
        {
        }
        public VistaDBConnectionStringBuilder(String pConnectionString)
        {
            this.ConnectionString = pConnectionString;
        }
        public String DataSource
        {
            get { return Get("Data Source"); }
            set { this["Data Source"] = value; }
        }
        public String Password
        {
            get { return Get("Password"); }
            set { this["Password"] = value; }
        }
        /// <summary>
        /// Seconds to wait for the file while another connection holds it.
        /// </summary>
        public int ConnectTimeout
        {
            get { int _Value; return Int32.TryParse(Get("Connect Timeout"), out _Value) ? _Value : 15; }
            set { this["Connect Timeout"] = value; }
        }
        private String Get(String pKey)
        {
            object _Value;
            return TryGetValue(pKey, out _Value) ? Convert.ToString(_Value) : "";
        }
    }
}
