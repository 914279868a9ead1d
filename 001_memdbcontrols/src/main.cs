#region USING

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

#endregion

namespace memdb
{
    /// <summary>
    /// Library entry: component licence key, INI settings, row values, input highlighting and the
    /// serial-number scheme.
    /// </summary>
    public static class main
    {
        #region VAR

        // The INI file read by Update, beside the executable.
        private const string INIFileName = "memdb.ini";

        // Serial characters: digits and capitals without 0, 1, I and O, 32 in all.
        private const string KeyChars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        // A key ends with 3 characters for the user count and 2 check characters; the rest comes
        // from the company name.
        private const int UserLength = 3;
        private const int CheckLength = 2;

        private static string _LicenseKey = "";

        #endregion

        /// <summary>
        /// The INI settings (key=value lines), keys without regard to case. Empty when there is no
        /// INI file.
        /// </summary>
        public static Dictionary<string, string> INIFile { get; private set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Registers the component licence key passed by the program and reads the INI file.
        /// </summary>
        public static void Update(string pKey)
        {
            _LicenseKey = pKey;
            INIFile = ReadINI(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, INIFileName));
        }

        private static Dictionary<string, string> ReadINI(string pFile)
        {
            Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(pFile)) return _Values;
            foreach (string _Line in File.ReadAllLines(pFile))
            {
                // The value is everything after the first "=", so it may hold "=" itself.
                int _Pos = _Line.IndexOf('=');
                if (_Pos > 0) _Values[_Line.Substring(0, _Pos).Trim()] = _Line.Substring(_Pos + 1).Trim();
            }
            return _Values;
        }

        /// <summary>
        /// The raw value of the column, or pDefault when the column is missing or DBNull.
        /// </summary>
        public static object GetValue(this DataRow pRow, string pField, object pDefault)
        {
            if (!pRow.Table.Columns.Contains(pField) || pRow.IsNull(pField)) return pDefault;
            return pRow[pField];
        }

        /// <summary>
        /// The value of the key, or pDefault when the key is missing or null.
        /// </summary>
        public static string GetValue(Dictionary<string, string> pData, string pKey, string pDefault)
        {
            string _Value;
            if (!pData.TryGetValue(pKey, out _Value) || _Value == null) return pDefault;
            return _Value;
        }

        /// <summary>
        /// Colours the input fields among pControls and their children: editable ones white, the
        /// focused one light yellow, read-only or disabled ones grey. Safe to call again after
        /// ReadOnly or Enabled change.
        /// </summary>
        public static void AddHighlight(Form pForm, Control.ControlCollection pControls)
        {
            foreach (Control _Control in pControls)
            {
                if (_Control is TextBoxBase || _Control is ComboBox || _Control is DateTimePicker)
                {
                    // Removed before added, so repeated calls leave one handler each.
                    _Control.Enter -= OnHighlightChanged;
                    _Control.Enter += OnHighlightChanged;
                    _Control.Leave -= OnHighlightChanged;
                    _Control.Leave += OnHighlightChanged;
                    SetHighlight(_Control);
                }
                else
                {
                    AddHighlight(pForm, _Control.Controls);
                }
            }
        }

        private static void OnHighlightChanged(object sender, EventArgs e)
        {
            SetHighlight((Control)sender);
        }

        private static void SetHighlight(Control pControl)
        {
            TextBoxBase _TextBox = pControl as TextBoxBase;
            if (!pControl.Enabled || (_TextBox != null && _TextBox.ReadOnly))
                pControl.BackColor = SystemColors.Control;
            else if (pControl.Focused)
                pControl.BackColor = Color.LightYellow;
            else
                pControl.BackColor = SystemColors.Window;
        }

        #region Serial

        /// <summary>
        /// True when the serial is made of serial characters and its check characters match.
        /// </summary>
        public static bool IsValidKey(string pSerial)
        {
            if (pSerial == null || pSerial.Length <= UserLength + CheckLength) return false;
            string _Serial = pSerial.ToUpperInvariant();
            foreach (char _Char in _Serial)
            {
                if (KeyChars.IndexOf(_Char) < 0) return false;
            }
            string _Body = _Serial.Substring(0, _Serial.Length - CheckLength);
            return GetCheck(_Body) == _Serial.Substring(_Body.Length);
        }

        /// <summary>
        /// The key of pLength characters for the company and user count: the company part, the
        /// user count, then the check characters.
        /// </summary>
        public static string GetKey(string pCompany, int pUsers, int pLength)
        {
            byte[] _Hash;
            using (SHA256 _Sha = SHA256.Create())
            {
                _Hash = _Sha.ComputeHash(Encoding.UTF8.GetBytes("memdb|" + pCompany));
            }
            StringBuilder _Key = new StringBuilder();
            for (int i = 0; i < pLength - UserLength - CheckLength; i++)
            {
                _Key.Append(KeyChars[_Hash[i % _Hash.Length] % KeyChars.Length]);
            }
            _Key.Append(KeyChars[pUsers / 1024 % 32]);
            _Key.Append(KeyChars[pUsers / 32 % 32]);
            _Key.Append(KeyChars[pUsers % 32]);
            _Key.Append(GetCheck(_Key.ToString()));
            return _Key.ToString();
        }

        /// <summary>
        /// True when the serial carries the key's company part. The user count is not compared,
        /// since the key is built from the user count in force before the serial is read.
        /// </summary>
        public static bool CompareKey(string pSerial, string pKey)
        {
            if (pSerial == null || pKey == null || pSerial.Length != pKey.Length || pKey.Length <= UserLength + CheckLength) return false;
            int _Length = pKey.Length - UserLength - CheckLength;
            return String.Compare(pSerial.Substring(0, _Length), pKey.Substring(0, _Length), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// The user count held in a serial that IsValidKey accepts.
        /// </summary>
        public static int GetUser(string pSerial)
        {
            string _Users = pSerial.ToUpperInvariant().Substring(pSerial.Length - UserLength - CheckLength, UserLength);
            int _Count = 0;
            foreach (char _Char in _Users)
            {
                _Count = _Count * 32 + KeyChars.IndexOf(_Char);
            }
            return _Count;
        }

        private static string GetCheck(string pBody)
        {
            int _Sum = 0;
            for (int i = 0; i < pBody.Length; i++)
            {
                _Sum = (_Sum * 31 + (KeyChars.IndexOf(pBody[i]) + 1) * (i + 7)) % 1024;
            }
            return KeyChars[_Sum / 32].ToString() + KeyChars[_Sum % 32];
        }

        #endregion
    }
}
