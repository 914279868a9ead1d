using System;
using System.Data;
using System.Windows.Forms;
using IxraFen.Database;
using IxraFen.Security;

namespace rental
{
    /// <summary>
    /// The staff login. It closes with OK only after a user of the [User] table has been checked,
    /// marked as logged in and set as Common.LoginUser.
    /// </summary>
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
            RefreshRegister();
        }

        /// <summary>
        /// Shows whether the copy is registered; Program sets Common.IsRegistered before the form
        /// opens.
        /// </summary>
        private void RefreshRegister()
        {
            if (Common.IsRegistered)
                aRegister.Text = "已註冊";
            else if (Program.IsDateExpired())
                aRegister.Text = "未註冊 (試用期已過)";
            else
                aRegister.Text = "未註冊 (試用版)";
        }

        /// <summary>
        /// Checks the login name (without regard to case) and the password against [User]. A
        /// disabled user is refused. The user is marked in before the user limit is checked, so the
        /// count includes this login; when the limit is exceeded the row gets its old state back.
        /// </summary>
        public bool Login(String pLogin, String pPassword)
        {
            string _Login = pLogin.Trim();
            if (String.IsNullOrEmpty(_Login))
            {
                Common.ShowMessage("請輸入登入名稱！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }

            CommandInfo _Cmd = new CommandInfo("select * from [User] where lower(usr_login) = lower(@1)", IxraFen.Database.CommandType.DataTable);
            _Cmd.AddParameter("@1", DbType.String, _Login);
            Common.DBController.Execute(_Cmd);
            DataRow _Row = null;
            if (_Cmd.ResultDataTable != null && _Cmd.ResultDataTable.Rows.Count > 0) _Row = _Cmd.ResultDataTable.Rows[0];

            if (_Row == null || _Row["usr_password"].ToString() != pPassword)
            {
                Common.ShowMessage("登入名稱或密碼錯誤！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }
            if (Convert.ToInt32(memdb.main.GetValue(_Row, "usr_enabled", 1)) != 1)
            {
                Common.ShowMessage("此員工已停用！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }

            long _ID = Convert.ToInt64(_Row["_auto_id"]);
            SetLoginState(_ID, 1, Common.GetLocalIPAddress());
            if (Program.IsExceedMaxUser())
            {
                SetLoginState(_ID, Convert.ToInt32(memdb.main.GetValue(_Row, "usr_isin", 0)), _Row["usr_ip"].ToString());
                Common.ShowMessage(String.Format("登入人數已超過上限 ({0})！", Common.MaxUser), IxraFen.General.Message.MessageType.Warning);
                return false;
            }

            Common.LoginUser = new User
            {
                ID = _ID,
                Login = _Row["usr_login"].ToString(),
                Name = _Row["usr_name"].ToString(),
                IsSystem = false
            };
            return true;
        }

        /// <summary>
        /// Writes the logged-in flag and address; Program.Logout clears both when the program ends.
        /// </summary>
        private static void SetLoginState(long pUserAutoID, int pIsIn, String pIP)
        {
            CommandInfo _Cmd = new CommandInfo("update [User] set usr_isin = @1, usr_ip = @2, usr_ping = @3 where _auto_id = @0", IxraFen.Database.CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@0", DbType.Int64, pUserAutoID);
            _Cmd.AddParameter("@1", DbType.Int32, pIsIn);
            _Cmd.AddParameter("@2", DbType.String, pIP);
            _Cmd.AddParameter("@3", DbType.DateTime, Common.DBController.GetSystemDateTime());
            Common.DBController.Execute(_Cmd);
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            if (Login(aLogin.Text, aPassword.Text))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
