// Stand-in for VistaDB.Provider (VistaDB's ADO.NET provider): the data adapter; filling runs the
// SelectCommand, a VistaDBCommand, whose reader gives VistaDB's column types.
using System.Data.Common;

namespace VistaDB.Provider
{
    public class VistaDBDataAdapter : DbDataAdapter
    {
        public VistaDBDataAdapter()
        {
        }
    }
}
