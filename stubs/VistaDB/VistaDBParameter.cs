// Stand-in for VistaDB.Provider (VistaDB's ADO.NET provider): a command parameter (@name).
using System;
using System.Data;
using System.Data.Common;

namespace VistaDB.Provider
{
    /// <summary>
    /// Stores every DbParameter setting exactly as set; ResetDbType puts DbType back to String, its
    /// starting value.
    /// </summary>
    public class VistaDBParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override String ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override String SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            this.DbType = DbType.String;
        }
    }
}
