// Stand-in for VistaDB.Provider (VistaDB's ADO.NET provider): the column types of the SQLite file,
// read once per schema version, so that the translation can tell date columns from others and type
// the results as VistaDB does.
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    internal class SchemaInfo
    {
        private Dictionary<String, Dictionary<String, Type>> _Tables = new Dictionary<String, Dictionary<String, Type>>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<String, Type> _Columns = new Dictionary<String, Type>(StringComparer.OrdinalIgnoreCase);

        public SchemaInfo(SqliteConnection pConnection)
        {
            List<String> _Names = new List<String>();
            using (SqliteCommand _Command = new SqliteCommand("select name from sqlite_master where type = 'table'", pConnection))
            using (IDataReader _Reader = _Command.ExecuteReader())
            {
                while (_Reader.Read()) _Names.Add(_Reader.GetString(0));
            }
            foreach (String _Name in _Names)
            {
                Dictionary<String, Type> _Table = new Dictionary<String, Type>(StringComparer.OrdinalIgnoreCase);
                using (SqliteCommand _Command = new SqliteCommand("pragma table_info(\"" + _Name.Replace("\"", "\"\"") + "\")", pConnection))
                using (IDataReader _Reader = _Command.ExecuteReader())
                {
                    while (_Reader.Read())
                    {
                        Type _Type = TSqlTranslator.TypeOf(Convert.ToString(_Reader["type"]));
                        String _Column = Convert.ToString(_Reader["name"]);
                        _Table[_Column] = _Type;
                        if (_Type != null && !_Columns.ContainsKey(_Column))
                            _Columns[_Column] = _Type;
                    }
                }
                _Tables[_Name] = _Table;
            }
        }

        /// <summary>
        /// The column of the named table, or of any table when pTable is no table (e.g. an alias).
        /// </summary>
        public Type GetColumnType(String pTable, String pColumn)
        {
            Dictionary<String, Type> _Table;
            Type _Type = null;
            if (pTable != null && _Tables.TryGetValue(pTable, out _Table) && _Table.TryGetValue(pColumn, out _Type))
                return _Type;
            _Columns.TryGetValue(pColumn, out _Type);
            return _Type;
        }
    }
}
