/*
 * Adds an extension that builds a database parameter through Common.DBController and appends it to
 * a command's parameter list.
 */
using System;
using System.Windows.Forms;
using System.Data;
using IxraFen.Database;

namespace rental
{
    public static class Extension
    {
        public static void AddParameter(this CommandInfo pInfo, String pName, DbType pType, object pValue)
        {
            pInfo.ParameterList.Add(Common.DBController.GetParameter(pName, pType, pValue));
        }
    }
}
