/*
 * Provider abstraction that DBController calls for connections, commands, adapters and parameters.
 * It also supplies provider-specific SQL for the last identity, current time, backup and paging.
 */
using System;
using System.Data;

namespace IxraFen.Database
{
    public interface IDatabaseConnection
    {
        String BuildConnectionString(DatabaseInfo pDatabaeInfo);

        String BuildConnectionString(String pServer, String pDatabase, String pUser, String pPassword, Object pExtra);

        IDbConnection GetConnection(String pConnectionString);
        IDbCommand GetCommand(String pCommandText);
        IDbCommand GetCommand(String pCommandText, IDbConnection pConnection);
        IDbDataAdapter GetDataAdapter();
        IDbDataParameter GetParameter();
        IDbDataParameter GetParameter(string pName, DbType pType, Object pValue);

        String GetAutoIDSql();

        String GetCurrentDateTime();

        /// <summary>
        /// DBController treats an empty result as no backup support.
        /// </summary>
        String GetBackupSql(String pDatabase, String pFilePath);

        String GetPaging(int pPageIndex, int pPageSize);
    }
}
