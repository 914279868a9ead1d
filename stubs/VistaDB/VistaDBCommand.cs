// Stand-in for VistaDB.Provider (VistaDB's ADO.NET provider): a command. Its T-SQL is translated
// for SQLite when it runs (TSqlTranslator); DateTime parameters are stored in the one date form
// the translation uses.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBCommand : DbCommand
    {
        private VistaDBConnection _Connection = null;
        // Holds the parameters only; each run copies them into a new SQLite command.
        private SqliteCommand _ParameterHolder = new SqliteCommand();

        public VistaDBCommand()
        {
        }
        public VistaDBCommand(String pCommandText)
        {
            this.CommandText = pCommandText;
        }
        public VistaDBCommand(String pCommandText, VistaDBConnection pConnection)
        {
            this.CommandText = pCommandText;
            this._Connection = pConnection;
        }

        public override String CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return _Connection; }
            set { _Connection = (VistaDBConnection)value; }
        }
        protected override DbParameterCollection DbParameterCollection
        {
            get { return _ParameterHolder.Parameters; }
        }
        /// <summary>
        /// The stub keeps no transaction: an assigned one is dropped and the getter always gives
        /// null, unlike VistaDB's command, which returns the transaction it was given.
        /// </summary>
        protected override DbTransaction DbTransaction
        {
            get { return null; }
            set { }
        }

        public override void Cancel()
        {
        }
        public override void Prepare()
        {
        }
        protected override DbParameter CreateDbParameter()
        {
            return new SqliteParameter();
        }

        public override int ExecuteNonQuery()
        {
            TSqlTranslator _Translator;
            using (SqliteCommand _Command = Build(out _Translator))
            {
                int _Count = _Command.ExecuteNonQuery();
                if (_Translator.IsSchemaChange)
                    _Connection.Schema = null;
                return _Count;
            }
        }
        public override object ExecuteScalar()
        {
            using (DbDataReader _Reader = ExecuteDbDataReader(CommandBehavior.Default))
            {
                if (_Reader.Read() && _Reader.FieldCount > 0)
                    return _Reader.GetValue(0);
                return null;
            }
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior pBehavior)
        {
            TSqlTranslator _Translator;
            SqliteCommand _Command = Build(out _Translator);
            try
            {
                return new VistaDBDataReader(_Command.ExecuteReader(pBehavior), _Command, _Translator);
            }
            catch
            {
                _Command.Dispose();
                throw;
            }
        }

        private SqliteCommand Build(out TSqlTranslator pTranslator)
        {
            if (_Connection == null || _Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");

            pTranslator = new TSqlTranslator(this.CommandText, _Connection.Schema);
            SqliteCommand _Command = new SqliteCommand(pTranslator.Sql, _Connection.Inner);
            _Command.CommandTimeout = this.CommandTimeout;
            foreach (DbParameter _Parameter in _ParameterHolder.Parameters)
                _Command.Parameters.Add(new SqliteParameter(_Parameter.ParameterName, StoredValue(_Parameter)));
            return _Command;
        }
        /// <summary>
        /// Dates, also dates given as text to a date parameter, become the stored date text.
        /// </summary>
        private static object StoredValue(DbParameter pParameter)
        {
            object _Value = pParameter.Value;
            DateTime _Date;
            if (_Value == null)
                return DBNull.Value;
            if (_Value is DateTime)
                return TSqlTranslator.FormatDate((DateTime)_Value);
            if (_Value is Enum)
                return Convert.ToInt64(_Value);
            if (_Value is String && (pParameter.DbType == DbType.Date || pParameter.DbType == DbType.DateTime || pParameter.DbType == DbType.DateTime2)
                && DateTime.TryParse((String)_Value, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out _Date))
                return TSqlTranslator.FormatDate(_Date);
            return _Value;
        }
    }
}
