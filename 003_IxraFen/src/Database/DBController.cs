/*
 * Runs SQL against one configured database connection and hands results back through CommandInfo
 * objects. Init picks a provider implementation of IDatabaseConnection and creates the connection
 * object. Fill, ExecuteQuery and ExecuteScalar wrap their text in a CommandInfo and pass it to
 * Execute(List), which takes a lock, opens the connection through Open and runs each command in
 * turn. Open may first run a test query through TestConnect, which calls back into Fill and
 * Execute. The ConnectionTesting flag stops that nested call from testing again.
 */
using System;
using IxraFen.Database.Connection;
using System.Data;
using System.Collections.Generic;

namespace IxraFen.Database
{
    /// <summary>
    /// Init(DatabaseInfo) parses DatabaseInfo.Type against these names. MySql has no provider here,
    /// so choosing it leaves the controller without a connection.
    /// </summary>
    public enum DatabaseType
    {
        VistaDB,
        MSSql,
        MySql,
    }
    public class DBController
    {
        /// <summary>
        /// Provider factory set by Init; the parameter, paging, backup and date helpers need it set
        /// first.
        /// </summary>
        private IDatabaseConnection _DatabaseConnection = null;

        private IDbConnection _Connection = null;
        private DatabaseType _Type = DatabaseType.VistaDB;

        private object LockObject = new object();
        /// <summary>
        /// Set while Execute runs its command list. A call that finds it true returns false at once
        /// instead of running.
        /// </summary>
        private bool _Executing = false;

        private String CurrentConnectionString = "";
        /// <summary>
        /// RebuildConnection is passed to ConnectionOpen. When Open fails, it also makes Open
        /// recreate the connection from CurrentConnectionString through Reinit.
        /// </summary>
        public bool RebuildConnection = false;
        public bool KeepAlive = false;

        /// <summary>
        /// TestBeforeConnect turns on the test query in TestConnect. ConnectionTesting marks a test
        /// in progress so the nested call does not start another.
        /// </summary>
        public bool TestBeforeConnect = false;
        public bool ConnectionTesting = false;

        public void Init(DatabaseInfo pDatabaeInfo)
        {
            String _ConnectionString = "";
            DatabaseType _Type = DatabaseType.MSSql;

            // On a failed parse, TryParse sets _Type to the zero value, VistaDB, not the MSSql it
            // started with. The match is case-sensitive, so "mssql" fails.
            Enum.TryParse<DatabaseType>(pDatabaeInfo.Type, out _Type);

            switch (_Type)
            {
                case DatabaseType.VistaDB:
                    {
                        _ConnectionString = new VistaDBConnection().BuildConnectionString(pDatabaeInfo);
                        break;
                    }
                case DatabaseType.MSSql:
                    {
                        _ConnectionString = new MSSqlConnection().BuildConnectionString(pDatabaeInfo);
                        break;
                    }
                case DatabaseType.MySql:
                    break;
            }

            // An empty connection string, as for MySql, makes this overload return without
            // changing anything.
            Init(_ConnectionString, _Type);
        }
        public void Init(String pConnectionString,
                                    DatabaseType pType)
        {
            // Nothing is set up until Main.IsReady is true, so an earlier call leaves the
            // controller without a connection.
            if (!Main.IsReady)
                return;

            if (String.IsNullOrEmpty(pConnectionString))
                return;

            this._Type = pType;

            switch (pType)
            {
                case DatabaseType.VistaDB:
                    {
                        this._DatabaseConnection = new VistaDBConnection();
                        break;
                    }
                case DatabaseType.MSSql:
                    {
                        this._DatabaseConnection = new MSSqlConnection();
                        break;
                    }
                case DatabaseType.MySql:
                    break;
            }

            if (this._DatabaseConnection != null)
            {
                // The connection object is made here; Open and Execute reuse it, and only Reinit
                // replaces it.
                this._Connection = this._DatabaseConnection.GetConnection(pConnectionString);
                this.CurrentConnectionString = pConnectionString;
            }
        }
        /// <summary>
        /// Lets a caller supply its own IDatabaseConnection. Unlike the other overload, it skips
        /// the Main.IsReady and empty-string checks. A null provider changes only _Type.
        /// </summary>
        public void Init(IDatabaseConnection pDatabaseConnection,
                                    String pConnectionString,
                                    DatabaseType pType)
        {
            this._Type = pType;
            if (pDatabaseConnection != null)
            {
                this._DatabaseConnection = pDatabaseConnection;
                this._Connection = this._DatabaseConnection.GetConnection(pConnectionString);

                CurrentConnectionString = pConnectionString;
            }
        }
        public IDbConnection GetConnection()
        {
            return this._Connection;
        }
        public bool TestConnect()
        {
            bool testok = true;
            // Reentry guard: the test query below goes through Fill, Execute and Open and back
            // here. Here it returns true, so the nested Open goes straight on to open the
            // connection.
            if (this.ConnectionTesting)
                return true;

            this.ConnectionTesting = true;

            if (this.TestBeforeConnect)
            {
                if (this._DatabaseConnection != null)
                {
                    try
                    {
                        // Runs the provider's current-date query. Execute catches query errors
                        // itself and leaves the table null, which the null check turns into a
                        // failed test.
                        DataTable _TESTTABLE = this.Fill(this._DatabaseConnection.GetCurrentDateTime());
                        if (_TESTTABLE == null)
                            throw new Exception();
                    }
                    catch (Exception)
                    {
                        testok = false;
                    }
                }
            }

            this.ConnectionTesting = false;
            return testok;
        }
        /// <summary>
        /// Builds a fresh connection object from CurrentConnectionString; nothing happens before a
        /// provider is set.
        /// </summary>
        public void Reinit()
        {
            if (this._DatabaseConnection != null)
                this._Connection = this._DatabaseConnection.GetConnection(this.CurrentConnectionString);
        }
        public ConnectionOpen Open()
        {
            ConnectionOpen _Open = null;
            try
            {
                // A failed test swaps in a new connection object before it is opened.
                if (!this.TestConnect()) this.Reinit();

                // The caller owns the returned ConnectionOpen and disposes it, as Execute does
                // with using.
                _Open = new ConnectionOpen(this._Connection, this.RebuildConnection);
                if (this.KeepAlive)
                    _Open.KeepAlive();
                return _Open;
            }
            catch (Exception)
            {
                // If opening throws and RebuildConnection is set, a new connection is made. A
                // second ConnectionOpen is then tried with false in place of RebuildConnection,
                // and an exception there leaves Open.
                if (this.RebuildConnection)
                {
                    this.Reinit();
                }

                _Open = new ConnectionOpen(this._Connection, false);
                if (this.KeepAlive)
                    _Open.KeepAlive();
                return _Open;
            }
        }
        public void Open(Action<DBController> pAction)
        {
            try
            {
                if (!this.TestConnect()) this.Reinit();
                using (ConnectionOpen _Open = new ConnectionOpen(this._Connection, this.RebuildConnection))
                {
                    if (this.KeepAlive)
                        _Open.KeepAlive();
                    pAction(this);
                }
            }
            catch (Exception)
            {
                // An exception thrown by pAction also lands here, so the action can run a second
                // time on the retried connection.
                if (this.RebuildConnection)
                {
                    this.Reinit();
                }

                using (ConnectionOpen _Open = new ConnectionOpen(this._Connection, false))
                {
                    if (this.KeepAlive)
                        _Open.KeepAlive();
                    pAction(this);
                }
            }
        }
        public virtual DataTable Fill(String pCommandText)
        {
            CommandInfo _CommandInfo = new CommandInfo(pCommandText, CommandType.DataTable);
            this.Execute(_CommandInfo);

            return _CommandInfo.ResultDataTable;
        }
        public virtual bool ExecuteQuery(String pCommandText)
        {
            CommandInfo _CommandInfo = new CommandInfo(pCommandText, CommandType.ExecuteNonQuery);
            return this.Execute(_CommandInfo);
        }
        public virtual bool ExecuteQuery(String pCommandText, params IDbDataParameter[] pParameterList)
        {
            CommandInfo _CommandInfo = new CommandInfo(pCommandText, CommandType.ExecuteNonQuery);
            if (pParameterList != null)
                _CommandInfo.ParameterList = new List<IDbDataParameter>(pParameterList);

            return this.Execute(_CommandInfo);
        }
        public virtual T ExecuteScalar<T>(String pCommandText)
        {
            return this.ExecuteScalar<T>(pCommandText, default(T));
        }
        public virtual T ExecuteScalar<T>(String pCommandText, T pDefaultValue)
        {
            CommandInfo _CommandInfo = new CommandInfo(pCommandText, CommandType.ExecuteScalar);
            this.Execute(_CommandInfo);

            // Null and DBNull (no row, or a NULL value) give pDefaultValue. A failed command does
            // too, because its ResultObject stays null.
            if (_CommandInfo.ResultObject != null && _CommandInfo.ResultObject != DBNull.Value)
            {
                // Unboxing needs the exact type, so an int result read as ExecuteScalar<long>
                // throws InvalidCastException.
                return (T)_CommandInfo.ResultObject;
            }

            return pDefaultValue;
        }
        public virtual bool Execute(CommandInfo pCommand)
        {
            return this.Execute(new List<CommandInfo>(new CommandInfo[] { pCommand }));
        }
        public virtual bool Execute(List<CommandInfo> pCommandList)
        {
            // Returns false with no command run and no error fields set if Init has made no
            // connection or another Execute is running.
            if (this._Connection == null)
                return false;

            bool _Result = true;

            if (this._Executing)
                return false;

            // The lock is reentrant on the same thread, so the nested Execute from TestConnect
            // inside Open does not block.
            lock (LockObject)
            {
                using (Open())
                {
                    this._Executing = true;
                    // Each command has its own try, so a failure is stored in that CommandInfo and
                    // the rest still run. _Result then ends false.
                    pCommandList.ForEach(delegate(CommandInfo _CommandInfo)
                    {
                        try
                        {
                            switch (_CommandInfo.Type)
                            {
                                case CommandType.DataTable:
                                    {
                                        IDbDataAdapter _Adapter = this._DatabaseConnection.GetDataAdapter();
                                        _Adapter.SelectCommand = this._DatabaseConnection.GetCommand(_CommandInfo.CommandText, this._Connection);
                                        this.GenerateParameter(_Adapter.SelectCommand, _CommandInfo);
                                        DataSet _DataSet = new DataSet();
                                        // Fill returns the number of rows added, which becomes
                                        // AffectedCount.
                                        _CommandInfo.AffectedCount = _Adapter.Fill(_DataSet);

                                        if (_DataSet.Tables.Count > 0)
                                        {
                                            _CommandInfo.ResultDataTable = _DataSet.Tables[0];
                                            // Removing the first table from the DataSet lets it be
                                            // returned on its own; any further result sets are
                                            // dropped.
                                            _DataSet.Tables.Remove(_DataSet.Tables[0]);
                                        }

                                        break;
                                    }
                                case CommandType.ExecuteNonQuery:
                                    {
                                        IDbCommand _Command = this._DatabaseConnection.GetCommand(_CommandInfo.CommandText, this._Connection);
                                        this.GenerateParameter(_Command, _CommandInfo);
                                        _CommandInfo.AffectedCount = _Command.ExecuteNonQuery();

                                        // The identity query runs on the same connection straight
                                        // after the statement. If it throws, the command is marked
                                        // failed although the statement already ran.
                                        if (_CommandInfo.UseAutoID)
                                        {
                                            _Command = this._DatabaseConnection.GetCommand(this._DatabaseConnection.GetAutoIDSql(), this._Connection);
                                            _CommandInfo.ResultAutoID = Convert.ToInt64(_Command.ExecuteScalar());
                                        }

                                        break;
                                    }
                                case CommandType.ExecuteScalar:
                                    {
                                        IDbCommand _Command = this._DatabaseConnection.GetCommand(_CommandInfo.CommandText, this._Connection);
                                        this.GenerateParameter(_Command, _CommandInfo);
                                        _CommandInfo.ResultObject = _Command.ExecuteScalar();
                                        break;
                                    }
                            }
                        }
                        catch (Exception _Err)
                        {
                            _CommandInfo.IsError = true;
                            _CommandInfo.ErrorMessage = _Err.Message;
                            _CommandInfo.ErrorSource = _Err.Source;
                            _Result = false;
                        }
                    });
                    this._Executing = false;
                }
            }

            return _Result;
        }
        public IDbDataParameter GetParameter()
        {
            return _DatabaseConnection.GetParameter();
        }
        public IDbDataParameter GetParameter(string pName, DbType pType, object pValue)
        {
            return _DatabaseConnection.GetParameter(pName, pType, pValue);
        }
        /// <summary>
        /// Copies name, DbType and Value into parameters the command creates, so the caller's
        /// objects are never added to a command's collection and can be reused. Other properties,
        /// such as size or direction, are not copied.
        /// </summary>
        private void GenerateParameter(IDbCommand pCommand, CommandInfo pCommandInfo)
        {
            if (pCommandInfo.ParameterList.Count > 0)
            {
                pCommandInfo.ParameterList.ForEach(delegate(IDbDataParameter p)
                {
                    IDbDataParameter _Parameter = pCommand.CreateParameter();
                    _Parameter.ParameterName = p.ParameterName;
                    _Parameter.DbType = p.DbType;
                    _Parameter.Value = p.Value;

                    pCommand.Parameters.Add(_Parameter);
                });
            }
        }
        public DateTime GetSystemDateTime()
        {
            // A failed query returns default(DateTime).
            return this.ExecuteScalar<DateTime>(this._DatabaseConnection.GetCurrentDateTime());
        }
        public string GetPaging(int pPageIndex, int pPageSize)
        {
            return this._DatabaseConnection.GetPaging(pPageIndex, pPageSize);
        }
        public bool BackupDatabase(string pDatabase, string pFilePath)
        {
            string _CommandText = this._DatabaseConnection.GetBackupSql(pDatabase, pFilePath);
            // Empty backup text, as the VistaDB provider returns, means no backup and a false
            // result.
            if (!String.IsNullOrEmpty(_CommandText))
                return ExecuteQuery(_CommandText);

            return false;
        }
    }
}
