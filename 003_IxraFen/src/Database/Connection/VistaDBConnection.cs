/*
 * Implements IDatabaseConnection with the VistaDB provider types, for DatabaseType.VistaDB. It
 * mirrors the SQL Server class, but its connection string holds only the data source, password and
 * a 15-second timeout. It returns empty text for backup and paging.
 */
using System.Data;
using System.Data.Common;

using VistaDB.Provider;

namespace IxraFen.Database.Connection
{
    public class VistaDBConnection : IDatabaseConnection
    {
        public string BuildConnectionString(DatabaseInfo pDatabaeInfo)
        {
            return this.BuildConnectionString(pDatabaeInfo.Server, pDatabaeInfo.Database, pDatabaeInfo.User, pDatabaeInfo.Password, null);
        }
        public string BuildConnectionString(string pServer, string pDatabase, string pUser, string pPassword, object pExtra)
        {
            // pDatabase, pUser and pExtra are not read; pServer becomes the data source.
            VistaDBConnectionStringBuilder _Builder = new VistaDBConnectionStringBuilder();
            _Builder.DataSource = pServer;
            _Builder.Password = pPassword;
            _Builder.ConnectTimeout = 15;

            return _Builder.ConnectionString;
        }

        public IDbConnection GetConnection(string pConnectionString)
        {
            return new VistaDB.Provider.VistaDBConnection(pConnectionString);
        }
        public IDbCommand GetCommand(string pCommandText)
        {
            return new VistaDBCommand(pCommandText);
        }
        public IDbCommand GetCommand(string pCommandText, IDbConnection pConnection)
        {
            // A connection of another provider type casts to null, which leaves the command
            // without a connection.
            return new VistaDBCommand(pCommandText, pConnection as VistaDB.Provider.VistaDBConnection);
        }
        public IDbDataAdapter GetDataAdapter()
        {
            return new VistaDBDataAdapter();
        }
        public IDbDataParameter GetParameter()
        {
            return new VistaDBParameter();
        }
        public IDbDataParameter GetParameter(string pName, DbType pType, object pValue)
        {
            VistaDBParameter _NP = new VistaDBParameter();
            _NP.ParameterName = pName;
            _NP.DbType = pType;
            _NP.Value = pValue;

            return _NP;
        }
        public string GetAutoIDSql()
        {
            return "select @@IDENTITY";
        }
        public string GetCurrentDateTime()
        {
            return "select getdate()";
        }
        public string GetBackupSql(string pDatabase, string pFilePath)
        {
            // DBController.BackupDatabase treats this empty text as no backup and returns false
            // without running anything.
            return "";
        }
        public string GetPaging(int pPageIndex, int pPageSize)
        {
            // Callers that append this get no paging clause, so the query returns all rows.
            return "";
        }
    }
}
