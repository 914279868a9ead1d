/*
 * Carries one SQL command into DBController.Execute and brings its results back. The caller sets
 * the text, type, parameters and UseAutoID, and Execute fills the result and error fields on the
 * same object.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxraFen.Database
{
    /// <summary>
    /// Code inside IxraFen.Database resolves this enum ahead of System.Data.CommandType. Its value
    /// picks which result field Execute fills.
    /// </summary>
    public enum CommandType
    {
        DataTable,
        ExecuteNonQuery,
        ExecuteScalar
    }
    public class CommandInfo
    {
        public String CommandText = "";
        public CommandType Type = CommandType.DataTable;
        public bool UseAutoID = false;

        public List<IDbDataParameter> ParameterList = new List<IDbDataParameter>();
        
        public int AffectedCount = -1;
        public DataTable ResultDataTable = null;
        public Object ResultObject = null;
        public Int64 ResultAutoID = -1;

        public bool IsError = false;
        public String ErrorSource = "";
        public String ErrorMessage = "";

        public CommandInfo()
        {

        }
        public CommandInfo(String pCommandText,
                                    CommandType pType,
                                    bool pUseAutoID = false)
        {
            this.CommandText = pCommandText;
            this.Type = pType;
            this.UseAutoID = pUseAutoID;
        }
    }
}
