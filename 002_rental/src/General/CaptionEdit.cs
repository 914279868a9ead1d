using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Caption and text-box pairs built from ControlInfoList, laid out top-down in ColumnCount
    /// columns. A NewColumn entry moves the entries after it into the next column; a caption-only
    /// entry shows its caption and then its Children, indented by LeftMargin.
    /// </summary>
    public class CaptionEdit : UserControl
    {
        /// <summary>
        /// One field: Value is the stored value that RefreshValue shows in the input, and
        /// GetValue(false) reads the input back. GetValue(true) gives the stored value, so a
        /// date field yields the date it had before it was edited.
        /// </summary>
        public class ControlInfo
        {
            public ControlInfo(string pCaption, string pKey, string pDefaultValue)
            {
                Caption = pCaption;
                Key = pKey;
                Value = pDefaultValue;
            }

            public string Key { get; private set; }
            public string Caption { get; private set; }
            public string Value { get; set; }
            public bool ShowInList { get; set; }
            public Type ValueType { get; set; } = typeof(string);
            public int TextRowCount { get; set; } = 1;
            public bool CaptionOnly { get; set; }
            public int LeftMargin { get; set; }
            public Dictionary<string, ControlInfo> Children { get; } = new Dictionary<string, ControlInfo>();

            internal TextBox Input = null;

            public void RefreshValue()
            {
                if (Input != null) Input.Text = Value;
            }

            public string GetValue(bool pSecond)
            {
                if (pSecond || Input == null) return Value;
                return Input.Text;
            }
        }

        /// <summary>
        /// Marks a column break; it has no caption and no input.
        /// </summary>
        public class NewColumn : ControlInfo
        {
            public NewColumn() : base("", "newcolumn", "")
            {
                CaptionOnly = true;
            }
        }

        public Dictionary<string, ControlInfo> ControlInfoList { get; } = new Dictionary<string, ControlInfo>();
        public Dictionary<string, TextBox> TextBoxList { get; } = new Dictionary<string, TextBox>();
        public int ColumnCount { get; set; } = 1;

        private TableLayoutPanel _Table = null;

        /// <summary>
        /// Builds the list from caption/default pairs; a caption of "newcolumn" is a column break.
        /// </summary>
        public void LoadSetting(Dictionary<string, KeyValuePair<string, string>> pSetting)
        {
            ControlInfoList.Clear();
            foreach (var _Item in pSetting)
            {
                if (_Item.Value.Key == "newcolumn")
                    ControlInfoList[_Item.Key] = new NewColumn();
                else
                    ControlInfoList[_Item.Key] = new ControlInfo(_Item.Value.Key, _Item.Key, _Item.Value.Value);
            }
            LoadControlInfo();
        }

        public void LoadControlInfo()
        {
            SuspendLayout();
            if (_Table != null)
            {
                Controls.Remove(_Table);
                _Table.Dispose();
            }
            TextBoxList.Clear();
            int _Columns = Math.Max(1, ColumnCount);
            _Table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = _Columns, RowCount = 1 };
            FlowLayoutPanel[] _Flows = new FlowLayoutPanel[_Columns];
            for (int i = 0; i < _Columns; i++)
            {
                _Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / _Columns));
                _Flows[i] = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
                _Table.Controls.Add(_Flows[i], i, 0);
            }
            _Table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

            int _Column = 0;
            foreach (ControlInfo _Info in ControlInfoList.Values)
            {
                if (_Info is NewColumn)
                {
                    if (_Column < _Columns - 1) _Column++;
                    continue;
                }
                AddRow(_Flows[_Column], _Info, 0);
                foreach (ControlInfo _Child in _Info.Children.Values)
                    AddRow(_Flows[_Column], _Child, _Info.LeftMargin);
            }
            Controls.Add(_Table);
            ResumeLayout(true);
        }

        private void AddRow(FlowLayoutPanel pFlow, ControlInfo pInfo, int pIndent)
        {
            int _Width = Math.Max(200, pFlow.ClientSize.Width - 25);
            Panel _Row = new Panel { Width = _Width, Height = 32 * Math.Max(1, pInfo.TextRowCount), Margin = new Padding(0) };
            Label _Caption = new Label { Text = pInfo.Caption, AutoSize = true, Location = new System.Drawing.Point(pIndent + pInfo.LeftMargin, 6) };
            _Row.Controls.Add(_Caption);
            if (!pInfo.CaptionOnly)
            {
                TextBox _Input = new TextBox { Location = new System.Drawing.Point(pIndent + 170, 2), Width = _Width - pIndent - 172, Text = pInfo.Value };
                _Input.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                if (pInfo.TextRowCount > 1)
                {
                    _Input.Multiline = true;
                    _Input.ScrollBars = ScrollBars.Vertical;
                    _Input.Height = _Row.Height - 4;
                }
                _Row.Controls.Add(_Input);
                pInfo.Input = _Input;
                TextBoxList[pInfo.Key] = _Input;
            }
            pFlow.Controls.Add(_Row);
            // The rows follow the column's width when the control is resized.
            pFlow.Resize += (s, e) => { _Row.Width = Math.Max(200, pFlow.ClientSize.Width - 25); };
        }

        /// <summary>
        /// Finds a child entry (e.g. "31" under "31_caption"); null when no entry has it.
        /// </summary>
        public ControlInfo GetChildControl(string pKey)
        {
            foreach (ControlInfo _Info in ControlInfoList.Values)
            {
                if (_Info.Children.ContainsKey(pKey)) return _Info.Children[pKey];
            }
            return null;
        }

        /// <summary>
        /// Every entry and child entry whose ValueType is pType.
        /// </summary>
        public IEnumerable<ControlInfo> GetControlByType(Type pType)
        {
            return ControlInfoList.Values.SelectMany(_Info => new[] { _Info }.Concat(_Info.Children.Values))
                .Where(_Info => !_Info.CaptionOnly && _Info.ValueType == pType);
        }
    }
}
