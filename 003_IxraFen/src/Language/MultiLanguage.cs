using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using IxraFen.Database;

namespace IxraFen.Language
{
    /// <summary>
    /// Texts of the current language, loaded from the Language table (LNG_Key, LNG_Code,
    /// LNG_String1). A missing table leaves the collection empty.
    /// </summary>
    public static class MultiLanguage
    {
        public static IDictionary<String, String> LanguageCollection = new Dictionary<String, String>();

        /// <summary>
        /// Raised with the key and the text of a text that has no entry in the collection.
        /// </summary>
        public static event Action<KeyValuePair<String, String>> OnMissingLanguage;

        public static String GetCurrentCode()
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }
        public static void LoadLanguage(DBController pDBController)
        {
            LanguageCollection.Clear();

            CommandInfo _Command = new CommandInfo("select LNG_Key, LNG_String1 from Language where LNG_Code = @0", IxraFen.Database.CommandType.DataTable);
            _Command.ParameterList.Add(pDBController.GetParameter("@0", DbType.String, GetCurrentCode()));
            pDBController.Execute(_Command);

            // Fill gives no table when the statement fails, e.g. when the table does not exist.
            if (_Command.ResultDataTable == null)
                return;

            foreach (DataRow _Row in _Command.ResultDataTable.Rows)
            {
                LanguageCollection[Convert.ToString(_Row["LNG_Key"])] = Convert.ToString(_Row["LNG_String1"]);
            }
        }
    }
}
