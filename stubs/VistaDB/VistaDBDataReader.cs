// Stand-in for VistaDB.Provider (VistaDB's ADO.NET provider): the data reader. It reads SQLite's
// values and gives them the types VistaDB gives: the declared column type (int is Int32, bigint
// Int64, decimal Decimal, datetime DateTime) and, for expressions, the type of the T-SQL expression
// (count() Int32, sum() Decimal, getdate() DateTime...).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBDataReader : DbDataReader
    {
        private SqliteDataReader _Reader;
        private SqliteCommand _Command;
        private TSqlTranslator _Translator;
        private Type[] _Types;

        internal VistaDBDataReader(SqliteDataReader pReader, SqliteCommand pCommand, TSqlTranslator pTranslator)
        {
            this._Reader = pReader;
            this._Command = pCommand;
            this._Translator = pTranslator;
            this._Types = new Type[pReader.FieldCount];
            for (int i = 0; i < _Types.Length; i++)
            {
                _Types[i] = TSqlTranslator.TypeOf(pReader.GetDataTypeName(i)) ?? pTranslator.GetItemType(i, pReader.GetName(i));
            }
        }

        public override int FieldCount
        {
            get { return _Reader.FieldCount; }
        }
        public override Type GetFieldType(int pIndex)
        {
            return _Types[pIndex] ?? typeof(object);
        }
        public override object GetValue(int pIndex)
        {
            object _Value;
            try
            {
                _Value = _Reader.GetValue(pIndex);
            }
            catch (FormatException)
            {
                // A date column holding text that SQLite's reader cannot parse.
                _Value = _Reader.GetString(pIndex);
            }
            Type _Type = _Types[pIndex];
            if (_Value == null || _Value is DBNull || _Type == null || _Type.IsInstanceOfType(_Value))
                return _Value ?? DBNull.Value;
            if (_Type == typeof(DateTime))
            {
                String _Text = Convert.ToString(_Value, CultureInfo.InvariantCulture);
                return _Text == "" ? (object)DBNull.Value : DateTime.Parse(_Text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
            }
            if (_Type == typeof(Byte[]))
                return _Value;
            return Convert.ChangeType(_Value, _Type, CultureInfo.InvariantCulture);
        }
        public override int GetValues(object[] pValues)
        {
            int _Count = Math.Min(pValues.Length, FieldCount);
            for (int i = 0; i < _Count; i++)
                pValues[i] = GetValue(i);
            return _Count;
        }
        public override object this[int pIndex]
        {
            get { return GetValue(pIndex); }
        }
        public override object this[String pName]
        {
            get { return GetValue(GetOrdinal(pName)); }
        }
        public override String GetName(int pIndex)
        {
            return _Reader.GetName(pIndex);
        }
        public override int GetOrdinal(String pName)
        {
            return _Reader.GetOrdinal(pName);
        }
        public override String GetDataTypeName(int pIndex)
        {
            return _Reader.GetDataTypeName(pIndex);
        }
        public override bool IsDBNull(int pIndex)
        {
            return _Reader.IsDBNull(pIndex);
        }
        public override bool Read()
        {
            return _Reader.Read();
        }
        public override bool NextResult()
        {
            return _Reader.NextResult();
        }
        public override bool HasRows
        {
            get { return _Reader.HasRows; }
        }
        public override bool IsClosed
        {
            get { return _Reader.IsClosed; }
        }
        public override int RecordsAffected
        {
            get { return _Reader.RecordsAffected; }
        }
        public override int Depth
        {
            get { return 0; }
        }
        public override void Close()
        {
            _Reader.Close();
            _Command.Dispose();
        }
        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override bool GetBoolean(int pIndex) { return Convert.ToBoolean(GetValue(pIndex)); }
        public override byte GetByte(int pIndex) { return Convert.ToByte(GetValue(pIndex)); }
        public override char GetChar(int pIndex) { return Convert.ToChar(GetValue(pIndex)); }
        public override DateTime GetDateTime(int pIndex) { return Convert.ToDateTime(GetValue(pIndex)); }
        public override decimal GetDecimal(int pIndex) { return Convert.ToDecimal(GetValue(pIndex)); }
        public override double GetDouble(int pIndex) { return Convert.ToDouble(GetValue(pIndex)); }
        public override float GetFloat(int pIndex) { return Convert.ToSingle(GetValue(pIndex)); }
        public override Guid GetGuid(int pIndex) { return new Guid(GetString(pIndex)); }
        public override short GetInt16(int pIndex) { return Convert.ToInt16(GetValue(pIndex)); }
        public override int GetInt32(int pIndex) { return Convert.ToInt32(GetValue(pIndex)); }
        public override long GetInt64(int pIndex) { return Convert.ToInt64(GetValue(pIndex)); }
        public override String GetString(int pIndex) { return Convert.ToString(GetValue(pIndex), CultureInfo.InvariantCulture); }
        public override long GetBytes(int pIndex, long pOffset, byte[] pBuffer, int pBufferOffset, int pLength)
        {
            return _Reader.GetBytes(pIndex, pOffset, pBuffer, pBufferOffset, pLength);
        }
        public override long GetChars(int pIndex, long pOffset, char[] pBuffer, int pBufferOffset, int pLength)
        {
            return _Reader.GetChars(pIndex, pOffset, pBuffer, pBufferOffset, pLength);
        }
    }
}
