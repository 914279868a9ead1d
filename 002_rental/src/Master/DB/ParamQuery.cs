using System;
using System.Data;
using IxraFen.Database;

namespace rental.Master.DB
{
    /// <summary>
    /// Runs SQL whose values are bound as the parameters @0, @1, ... in the order given; each
    /// parameter's DbType follows the value's type, and null is bound as DBNull.
    /// </summary>
    internal static class ParamQuery
    {
        public static DataTable Fill(string pSql, params object[] pValues)
        {
            CommandInfo _Cmd = Build(pSql, IxraFen.Database.CommandType.DataTable, false, pValues);
            Common.DBController.Execute(_Cmd);
            return _Cmd.ResultDataTable;
        }

        public static bool Execute(string pSql, params object[] pValues)
        {
            return Common.DBController.Execute(Build(pSql, IxraFen.Database.CommandType.ExecuteNonQuery, false, pValues));
        }

        /// <summary>
        /// Runs an INSERT and returns the new row's id, or -1 when it fails.
        /// </summary>
        public static long Insert(string pSql, params object[] pValues)
        {
            CommandInfo _Cmd = Build(pSql, IxraFen.Database.CommandType.ExecuteNonQuery, true, pValues);
            if (Common.DBController.Execute(_Cmd)) return _Cmd.ResultAutoID;
            return -1;
        }

        /// <summary>
        /// Adds "pField like @n" with the text wrapped in % when pText is not empty.
        /// </summary>
        public static void AddLike(System.Collections.Generic.List<string> pWhere, System.Collections.Generic.List<object> pValues, string pField, string pText)
        {
            if (string.IsNullOrEmpty(pText)) return;
            pWhere.Add(string.Format(" {0} like @{1} ", pField, pValues.Count));
            pValues.Add("%" + pText + "%");
        }

        private static CommandInfo Build(string pSql, IxraFen.Database.CommandType pType, bool pUseAutoID, object[] pValues)
        {
            CommandInfo _Cmd = new CommandInfo(pSql, pType, pUseAutoID);
            for (int i = 0; i < pValues.Length; i++)
            {
                object _Value = pValues[i] ?? DBNull.Value;
                DbType _Type = DbType.String;
                if (_Value is long) _Type = DbType.Int64;
                else if (_Value is int) _Type = DbType.Int32;
                else if (_Value is decimal) _Type = DbType.Decimal;
                else if (_Value is DateTime) _Type = DbType.DateTime;
                else if (_Value is DBNull) _Type = DbType.Object;
                _Cmd.AddParameter("@" + i, _Type, _Value);
            }
            return _Cmd;
        }
    }
}
