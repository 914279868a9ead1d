/*
 * Implements IDatabaseConnection for SQL Server with System.Data.SqlClient types. DBController
 * picks it for DatabaseType.MSSql and then calls it for the connection, commands, adapters and
 * parameters. It also supplies the SQL Server text for the last identity, the current time, backup
 * and paging.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace IxraFen.Database.Connection
{
    public class MSSqlConnection : IDatabaseConnection
    {
        public string BuildConnectionString(DatabaseInfo pDatabaeInfo)
        {
            // The five-argument overload never reads pExtra.
            return this.BuildConnectionString(pDatabaeInfo.Server, pDatabaeInfo.Database, pDatabaeInfo.User, pDatabaeInfo.Password, null);
        }
        public string BuildConnectionString(string pServer, string pDatabase, string pUser, string pPassword, object pExtra)
        {
            SqlConnectionStringBuilder _Builder = new SqlConnectionStringBuilder();
            _Builder.DataSource = pServer;
            _Builder.InitialCatalog = pDatabase;
            _Builder.UserID = pUser;
            _Builder.Password = pPassword;
            _Builder.ConnectTimeout = 10;

            return _Builder.ConnectionString;
        }

        public IDbConnection GetConnection(string pConnectionString)
        {
            return new SqlConnection(pConnectionString);
        }
        public IDbCommand GetCommand(string pCommandText)
        {
            return new SqlCommand(pCommandText);
        }
        public IDbCommand GetCommand(string pCommandText, IDbConnection pConnection)
        {
            // If pConnection is not a SqlConnection, the cast yields null and the command has no
            // connection.
            return new SqlCommand(pCommandText, pConnection as SqlConnection);
        }
        public IDbDataAdapter GetDataAdapter()
        {
            return new SqlDataAdapter();
        }
        public IDbDataParameter GetParameter()
        {
            return new SqlParameter();
        }
        public IDbDataParameter GetParameter(string pName, DbType pType, object pValue)
        {
            SqlParameter _NP = new SqlParameter();
            _NP.ParameterName = pName;
            _NP.DbType = pType;
            _NP.Value = pValue;

            return _NP;
        }
        public string GetAutoIDSql()
        {
            // @@IDENTITY is the last identity made in the session, so DBController runs it on the
            // same connection right after the insert.
            return "select @@IDENTITY";
        }
        public string GetCurrentDateTime()
        {
            return "select getdate()";
        }
        public string GetBackupSql(string pDatabase, string pFilePath)
        {
            // Doubling ] and ' keeps the name inside its brackets and the path inside its quoted
            // literal. A null argument becomes an empty string.
            string _Database = (pDatabase ?? "").Replace("]", "]]");
            string _FilePath = (pFilePath ?? "").Replace("'", "''");
            return String.Format("backup database [{0}] to disk=N'{1}'", _Database, _FilePath);
        }
        public string GetPaging(int pPageIndex, int pPageSize)
        {
            // Pages count from 1. For example, page 3 with size 20 gives "offset 40 rows fetch
            // next 20 rows only". SQL Server needs an ORDER BY before this clause.
            if (pPageIndex <= 0)
                pPageIndex = 1;

            return String.Format(" offset {0} rows fetch next {1} rows only ", pPageSize * (pPageIndex - 1), pPageSize);
        }
    }
}
