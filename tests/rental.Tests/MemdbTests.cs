/*
 * Exercises the memdb library through the calls the program makes. main.Update reads INI settings
 * from a file beside the test binary. The GetValue overloads fall back to a default for DBNull,
 * null or missing entries. Menu and edit forms send both a button click and its function key to
 * one handler, with the same ButtonClickArgs each time. Each form test adds its buttons, refreshes
 * them and shows the form before pressing anything. The grid test loads data before it declares
 * any columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using memdb;
using memdb.controls;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The memdb library as the program calls it: INI settings, row values, the serial check, the
    /// menu and edit form buttons and the grid.
    /// </summary>
    public class MemdbTests
    {
        /// <summary>
        /// Windows key-down message number; PressKey sends it so a form treats the key as if it
        /// were typed.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        /// <summary>
        /// Sends pKey to the form as a key-down message through PreProcessMessage, which runs the
        /// form's command-key handling. The result is true only when that handling consumed the
        /// key, so a test can tell a handled function key from an ignored one.
        /// </summary>
        private static bool PressKey(Form pForm, Keys pKey)
        {
            // Reading Handle creates the window handle if the form has none yet. The key code goes
            // in wParam and lParam stays zero.
            Message _Message = Message.Create(pForm.Handle, WM_KEYDOWN, (IntPtr)(int)pKey, IntPtr.Zero);
            return pForm.PreProcessMessage(ref _Message);
        }

        [Fact]
        public void Update_ReadsIniFileBesideExe()
        {
            // BaseDirectory is the folder of the running test binary, the place the test name
            // calls beside the exe.
            string _File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "memdb.ini");
            // The key DB is upper case, the server value has spaces round it, the password value
            // holds a second '=', and a section header follows. The asserts expect three entries,
            // found under lower-case keys, trimmed, split at the first '=' only, with the header
            // not counted.
            File.WriteAllText(_File, "DB=mssql\nserver = 10.0.0.5 \nenpass=ab=c\n[section]\n");
            try
            {
                main.Update("MEMDB-LICENSE-KEY");
                Assert.Equal(3, main.INIFile.Count);
                Assert.Equal("mssql", main.INIFile["db"]);
                Assert.Equal("10.0.0.5", main.INIFile["server"]);
                Assert.Equal("ab=c", main.INIFile["enpass"]);
            }
            finally
            {
                // Deleting the file and reading again leaves main's static settings empty for
                // every later test, whether or not the asserts above failed.
                File.Delete(_File);
                main.Update("MEMDB-LICENSE-KEY");
            }
            // Without the file the settings are empty, which means the local database file.
            Assert.Empty(main.INIFile);
        }

        [Fact]
        public void GetValue_DataRow_RawValueOrDefault()
        {
            DataTable _Table = new DataTable();
            _Table.Columns.Add("coa_balance", typeof(decimal));
            _Table.Columns.Add("eve_done", typeof(int));
            // One row: a decimal with a fraction, and a DBNull in the int column.
            DataRow _Row = _Table.Rows.Add(12.5m, DBNull.Value);

            // The value comes back unconverted, so an int default does not cut the fraction.
            Assert.Equal(12.5m, main.GetValue(_Row, "coa_balance", 0));
            // A DBNull cell gives the default back, here 0.
            Assert.Equal(0, main.GetValue(_Row, "eve_done", 0));
            // The extension form on DataRow returns the default for a column the table does not
            // have, here -1 for _auto_id.
            Assert.Equal(-1L, _Row.GetValue("_auto_id", -1L));
        }

        [Fact]
        public void GetValue_Dictionary_ValueOrDefault()
        {
            Dictionary<string, string> _Data = new Dictionary<string, string> { { "cus_name", "陳大文" }, { "cus_tel", null } };

            Assert.Equal("陳大文", main.GetValue(_Data, "cus_name", ""));
            // A key that is present with a null value gives the default, the same as the missing
            // key below.
            Assert.Equal("", main.GetValue(_Data, "cus_tel", ""));
            Assert.Equal("-1", main.GetValue(_Data, "cus_type", "-1"));
        }

        [Fact]
        public void IsValidKey_RefusesWrongSerial()
        {
            // Serial characters, but the check characters do not match.
            Assert.False(main.IsValidKey("ABCDEFGHJKLMNPQRSTUVWXYZ2"));
            // Characters outside the serial set.
            Assert.False(main.IsValidKey("ABCDE-01234-IOIOI-ABCDE-F"));
        }

        [Fact]
        public void MenuForm_ButtonRunsHandlerOnClickAndKey()
        {
            using (menuform _Form = new menuform())
            {
                object _Arg = new object();
                List<ButtonClickArgs> _Calls = new List<ButtonClickArgs>();
                object _Sender = null;
                // The handler records its sender and arguments, so the click and the F2 key can
                // both be checked for the same objects.
                button _Button = _Form.AddButton("報表", "design", Keys.F2, 1, (sender, e) =>
                {
                    _Sender = sender;
                    _Calls.Add(e);
                }, _Arg, true, "");
                // RefreshButton runs after AddButton and before Show, the same order the
                // disabled-button test keeps.
                _Form.RefreshButton();
                _Form.Show();

                _Button.PerformClick();
                // F2 is the key given to AddButton, so the form consumes it and runs the handler a
                // second time.
                Assert.True(PressKey(_Form, Keys.F2));

                // Two calls: one from the click and one from the key.
                Assert.Equal(2, _Calls.Count);
                Assert.Same(_Button, _Sender);
                foreach (ButtonClickArgs _Args in _Calls)
                {
                    object _Got = _Args.Args;
                    Assert.Same(_Arg, _Got);
                    Assert.Same(_Form, _Args.MainForm);
                    Assert.Same(_Button, _Args.ClickButton);
                }
            }
        }

        [Fact]
        public void MenuForm_DisabledButtonIgnoresKey()
        {
            using (menuform _Form = new menuform())
            {
                bool _Called = false;
                // The argument that the first test sets to true is false here. The asserts expect
                // the button neither to run its handler nor to consume F9.
                _Form.AddButton("系統設定", "master", Keys.F9, 1, (sender, e) => { _Called = true; }, null, false, "");
                _Form.RefreshButton();
                _Form.Show();

                Assert.False(PressKey(_Form, Keys.F9));
                Assert.False(_Called);
            }
        }

        [Fact]
        public void EditForm_ButtonRunsHandlerOnClickAndKey()
        {
            using (editform _Form = new editform())
            {
                Panel _Content = new Panel();
                _Content.Size = new System.Drawing.Size(300, 200);
                object _Arg = new object();
                List<ButtonClickArgs> _Calls = new List<ButtonClickArgs>();
                // The button panel is docked at the bottom before any button is added.
                _Form.ButtonPanelDockStyle = DockStyle.Bottom;
                button _Save = _Form.AddButton("儲存", "save", Keys.F2, false, (sender, e) => { _Calls.Add(e); }, _Arg);
                _Form.RefreshButton();
                // AddContent registers the panel that each ButtonClickArgs later carries as
                // ContentControl.
                _Form.AddContent(_Content, true);
                _Form.Show();

                _Save.PerformClick();
                Assert.True(PressKey(_Form, Keys.F2));

                Assert.Equal(2, _Calls.Count);
                foreach (ButtonClickArgs _Args in _Calls)
                {
                    object _Got = _Args.Args;
                    Assert.Same(_Arg, _Got);
                    Assert.Same(_Content, _Args.ContentControl);
                    Assert.Same(_Form, _Args.MainForm);
                    Assert.Same(_Save, _Args.ClickButton);
                }
            }
        }

        [Fact]
        public void Grid_GetDataRow_GivesSelectedRowAfterReload()
        {
            using (Form _Form = new Form())
            {
                grid _Grid = new grid();
                _Grid.Dock = DockStyle.Fill;
                _Form.Controls.Add(_Grid);
                int _Loads = 0;
                // Each reload builds a new table, as the program's handlers rerun their query.
                _Grid.ReloadDataRequest += (sender, e) =>
                {
                    // _Loads numbers the reloads, so each name carries the load that made it: 甲1
                    // and 乙1 first, then 甲2 and 乙2 after the second ReloadData.
                    _Loads++;
                    DataTable _Table = new DataTable();
                    _Table.Columns.Add("_auto_id", typeof(long));
                    _Table.Columns.Add("cus_name", typeof(string));
                    _Table.Rows.Add(1L, "甲" + _Loads);
                    _Table.Rows.Add(2L, "乙" + _Loads);
                    // Each call gives the grid a view over a new table.
                    _Grid.SetDataTable(new DataView(_Table));
                };
                // The data comes before the columns.
                _Grid.ReloadData();
                // Columns are declared between StartAddColumn and EndAddColumn, after the first
                // load has given the grid its data.
                _Grid.StartAddColumn();
                _Grid.AddColumn("名稱", "cus_name", 100);
                _Grid.EndAddColumn();
                _Form.Show();

                _Grid.ReloadData();
                DataGridView _View = _Grid.GetDataGridView();
                // Making a cell of the second row current selects that row.
                _View.CurrentCell = _View.Rows[1].Cells[0];

                DataRow _Row = _Grid.GetDataRow();
                // The second reload's table is the one read. The row is 乙2, and it belongs to the
                // table behind the grid's current view rather than the first table.
                Assert.Equal("乙2", _Row["cus_name"]);
                Assert.Same(_Grid.GetDataView().Table, _Row.Table);
            }
        }
    }
}
