using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace rental.Report.Membership
{
    /// <summary>
    /// Shows a report's text in a dialog; 列印 sends the report to the general printer through
    /// ReportPrintTool.
    /// </summary>
    internal static class PrintPreview
    {
        public static void Show(XtraReport pReport, string pText)
        {
            TextBox _Text = new TextBox();
            _Text.Multiline = true;
            _Text.ReadOnly = true;
            _Text.ScrollBars = ScrollBars.Both;
            _Text.Font = new Font(FontFamily.GenericMonospace, 11f);
            _Text.Text = pText;
            pReport.PrinterName = Common.GetRegisterValue("Printer", "generalprinter", "");
            using (memdb.controls.editform _Form = new memdb.controls.editform())
            {
                _Form.ButtonPanelDockStyle = DockStyle.Top;
                _Form.Width = 800;
                _Form.Height = 700;
                _Form.Text = pReport.Name;
                _Form.AddButton("列印", "print", Keys.F11, true, (sender, e) =>
                {
                    using (ReportPrintTool _Tool = new ReportPrintTool(pReport))
                    {
                        _Tool.Print();
                    }
                }, null, true, "");
                _Form.AddButton("關閉", "cancel", Keys.F12, true, (sender, e) => _Form.Close(), null, true, "");
                _Form.RefreshButton();
                _Form.AddContent(_Text, false);
                _Form.ShowDialog();
            }
        }
    }
}
