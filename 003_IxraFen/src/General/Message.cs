using System;
using System.Windows.Forms;

namespace IxraFen.General
{
    /// <summary>
    /// Message boxes of the library. Callers test only DialogResult.OK, so the affirmative answer
    /// of every question (Yes or OK) is returned as OK. It touches neither the database nor the
    /// language table, so it can be used before a connection exists.
    /// </summary>
    public static class Message
    {
        public enum MessageType
        {
            Information,
            Success,
            Warning,
            Error,
            /// <summary>Yes/No question.</summary>
            Question,
            /// <summary>Yes/No/Cancel question.</summary>
            QuestionYesNoCancel,
            /// <summary>OK/Cancel question.</summary>
            OKCancel
        }

        /// <summary>
        /// An empty caption gives the caption of the message type.
        /// </summary>
        public static DialogResult ShowMessage(String pMessage, MessageType pType, String pCaption)
        {
            MessageBoxButtons _Buttons = MessageBoxButtons.OK;
            MessageBoxIcon _Icon = MessageBoxIcon.Information;
            String _Caption = "訊息";

            switch (pType)
            {
                case MessageType.Success:
                    _Caption = "完成";
                    break;
                case MessageType.Warning:
                    _Icon = MessageBoxIcon.Warning;
                    _Caption = "警告";
                    break;
                case MessageType.Error:
                    _Icon = MessageBoxIcon.Error;
                    _Caption = "錯誤";
                    break;
                case MessageType.Question:
                    _Buttons = MessageBoxButtons.YesNo;
                    _Icon = MessageBoxIcon.Question;
                    _Caption = "確認";
                    break;
                case MessageType.QuestionYesNoCancel:
                    _Buttons = MessageBoxButtons.YesNoCancel;
                    _Icon = MessageBoxIcon.Question;
                    _Caption = "確認";
                    break;
                case MessageType.OKCancel:
                    _Buttons = MessageBoxButtons.OKCancel;
                    _Icon = MessageBoxIcon.Question;
                    _Caption = "確認";
                    break;
            }

            if (!String.IsNullOrEmpty(pCaption))
                _Caption = pCaption;

            DialogResult _Result = MessageBox.Show(pMessage, _Caption, _Buttons, _Icon);
            if (_Result == DialogResult.Yes)
                _Result = DialogResult.OK;

            return _Result;
        }
    }
}
