using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace rental.Tests
{
    /// <summary>
    /// Drives the program's own windows in a test: a fresh database set up the way the program
    /// starts (Common.DBController, Program.Upgrade, the admin logged in), and an answer for every
    /// modal window (message box or dialog) that opens while an action runs.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// A new database as Program.Main leaves it after the login of the seed's admin user.
        /// </summary>
        public static void Start()
        {
            Common.DBController = TestDb.Open();
            typeof(Program).GetMethod("Upgrade", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            using (LoginForm _Login = new LoginForm())
                _Login.Login("admin", "");
            Common.RefreshUserSecurity();
        }

        /// <summary>
        /// Runs pAction; each modal window that opens meanwhile is handed to pDialog (which fills it
        /// in and closes it) or, without one, is closed with pAnswer. Returns the texts of the
        /// windows that were answered.
        /// </summary>
        public static List<String> Run(Action pAction, DialogResult pAnswer = DialogResult.OK, Action<Form> pDialog = null)
        {
            List<String> _Texts = new List<String>();
            HashSet<Form> _Seen = new HashSet<Form>();
            Timer _Timer = new Timer { Interval = 50 };
            _Timer.Tick += (s, e) =>
            {
                foreach (Form _Form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!_Form.Modal || !_Form.Visible || _Seen.Contains(_Form))
                        continue;
                    _Seen.Add(_Form);
                    // Mono's message box paints its text itself (field msgbox_text), not in a child control.
                    FieldInfo _Message = _Form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    _Texts.Add(_Form.Text + ": " + (_Message != null ? _Message.GetValue(_Form) + " " : "") + String.Join(" ", AllText(_Form)));
                    if (pDialog != null && !(_Form.GetType().Name.StartsWith("MessageBox")))
                        pDialog(_Form);
                    else
                        _Form.DialogResult = pAnswer;
                    if (_Form.Visible)
                        _Form.DialogResult = pAnswer;
                }
            };
            _Timer.Start();
            try
            {
                pAction();
            }
            finally
            {
                _Timer.Stop();
                _Timer.Dispose();
            }
            return _Texts;
        }

        public static IEnumerable<String> AllText(Control pControl)
        {
            foreach (Control _Child in pControl.Controls)
            {
                if (!String.IsNullOrEmpty(_Child.Text))
                    yield return _Child.Text;
                foreach (String _Text in AllText(_Child))
                    yield return _Text;
            }
        }

        /// <summary>
        /// The first control of type T under pControl (optionally with the given name).
        /// </summary>
        public static T Find<T>(Control pControl, String pName = null) where T : Control
        {
            foreach (Control _Child in pControl.Controls)
            {
                if (_Child is T && (pName == null || _Child.Name == pName))
                    return (T)_Child;
                T _Found = Find<T>(_Child, pName);
                if (_Found != null)
                    return _Found;
            }
            return null;
        }

        /// <summary>
        /// Calls a non-public instance or static method of the program, the way its button does.
        /// </summary>
        public static object Call(object pTarget, String pMethod, params object[] pArgs)
        {
            Type _Type = pTarget as Type ?? pTarget.GetType();
            MethodInfo _Method = _Type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .First(m => m.Name == pMethod && m.GetParameters().Length == pArgs.Length);
            return _Method.Invoke(pTarget is Type ? null : pTarget, pArgs);
        }

        /// <summary>
        /// A non-public field of the program's object (a designer control, for example).
        /// </summary>
        public static T Field<T>(object pTarget, String pName)
        {
            Type _Type = pTarget.GetType();
            while (_Type != null)
            {
                FieldInfo _Field = _Type.GetField(pName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                if (_Field != null)
                    return (T)_Field.GetValue(pTarget);
                _Type = _Type.BaseType;
            }
            throw new MissingFieldException(pTarget.GetType().Name, pName);
        }
    }
}
