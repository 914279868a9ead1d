using System;
using System.Data;

namespace IxraFen.Database
{
    /// <summary>
    /// Keeps a connection open for the lifetime of a using block. Only a connection this instance
    /// opened itself is closed again on Dispose, and not after KeepAlive, so nested instances on an
    /// already open connection leave it open.
    /// </summary>
    public class ConnectionOpen : IDisposable
    {
        private IDbConnection _Connection = null;
        private bool _OpenedHere = false;
        private bool _KeepAlive = false;

        /// <summary>
        /// Throws when there is no connection or it cannot be opened; with pRebuild a broken
        /// connection is closed first and opened again.
        /// </summary>
        public ConnectionOpen(IDbConnection pConnection, bool pRebuild)
        {
            if (pConnection == null)
                throw new InvalidOperationException("No database connection.");

            this._Connection = pConnection;

            if (pRebuild && pConnection.State == ConnectionState.Broken)
                pConnection.Close();

            if (pConnection.State != ConnectionState.Open)
            {
                pConnection.Open();
                this._OpenedHere = true;
            }
        }
        public void KeepAlive()
        {
            this._KeepAlive = true;
        }
        public void Dispose()
        {
            if (this._OpenedHere && !this._KeepAlive)
                this._Connection.Close();

            this._OpenedHere = false;
        }
    }
}
