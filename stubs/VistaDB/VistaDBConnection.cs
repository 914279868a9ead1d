// Stand-in for VistaDB.Provider (VistaDB's ADO.NET provider): the connection. The database is a
// SQLite file (Mono.Data.Sqlite) at the connection string's Data Source, which must exist, as a
// VistaDB file must. The file is not encrypted, so a password is not applied.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBConnection : DbConnection
    {
        private SqliteConnection _Connection = new SqliteConnection();
        private String _ConnectionString = "";
        private String _DataSource = "";
        private SchemaInfo _Schema = null;

        static VistaDBConnection()
        {
            SqliteFunction.RegisterFunction(typeof(DateTimeFunction));
        }
        public VistaDBConnection()
        {
        }
        public VistaDBConnection(String pConnectionString)
        {
            this.ConnectionString = pConnectionString;
        }

        public override String ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                VistaDBConnectionStringBuilder _Builder = new VistaDBConnectionStringBuilder(value ?? "");
                SqliteConnectionStringBuilder _Sqlite = new SqliteConnectionStringBuilder();
                _Sqlite.DataSource = _Builder.DataSource;
                _Sqlite.FailIfMissing = true;
                _Sqlite.DefaultTimeout = _Builder.ConnectTimeout;
                _Connection.ConnectionString = _Sqlite.ToString();
                _ConnectionString = value ?? "";
                _DataSource = _Builder.DataSource;
                _Schema = null;
            }
        }
        public override String Database
        {
            get { return ""; }
        }
        public override String DataSource
        {
            get { return _DataSource; }
        }
        public override String ServerVersion
        {
            get { return _Connection.ServerVersion; }
        }
        public override ConnectionState State
        {
            get { return _Connection.State; }
        }
        public override void Open()
        {
            _Connection.Open();
        }
        public override void Close()
        {
            _Connection.Close();
        }
        public override void ChangeDatabase(String pDatabaseName)
        {
            throw new NotSupportedException("A database file holds one database.");
        }
        /// <summary>
        /// Every BeginTransaction call throws in this stub, unlike VistaDB, whose connections can
        /// start transactions.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel pIsolationLevel)
        {
            throw new NotSupportedException("Transactions are not supported.");
        }
        protected override DbCommand CreateDbCommand()
        {
            return new VistaDBCommand("", this);
        }
        protected override void Dispose(bool pDisposing)
        {
            if (pDisposing)
                _Connection.Dispose();
            base.Dispose(pDisposing);
        }

        internal SqliteConnection Inner
        {
            get { return _Connection; }
        }
        /// <summary>
        /// Read again after every statement that changes tables.
        /// </summary>
        internal SchemaInfo Schema
        {
            get
            {
                if (_Schema == null)
                    _Schema = new SchemaInfo(_Connection);
                return _Schema;
            }
            set { _Schema = value; }
        }
    }

    /// <summary>
    /// vistadb_datetime(text): the stored form of a date written as text, e.g. '2024/3/01'; what
    /// CAST(... as datetime) translates to.
    /// </summary>
    [SqliteFunction(Name = "vistadb_datetime", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class DateTimeFunction : SqliteFunction
    {
        public override object Invoke(object[] pArgs)
        {
            DateTime _Date;
            if (pArgs[0] == null || pArgs[0] is DBNull)
                return null;
            if (!DateTime.TryParse(Convert.ToString(pArgs[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out _Date))
                return null;
            return TSqlTranslator.FormatDate(_Date);
        }
    }
}
