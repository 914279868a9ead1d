// Stand-in for DevExpress (DevExpress.XtraReports.UI.PivotGrid): the report pivot grid as a plain
// holder of fields and appearances that takes its fields from a saved pivot layout (no report
// rendering, so its display events are not raised here). Written from the program's calls only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;

namespace DevExpress.XtraReports.UI.PivotGrid
{
    public class XRPivotGridAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
        public AppearanceObject GrandTotalCell { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
    }

    public class XRPivotGridFieldAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
    }

    public class XRPivotGridField
    {
        private string _Caption;

        public XRPivotGridField(string pFieldName, PivotArea pArea)
        {
            FieldName = pFieldName;
            Area = pArea;
        }

        public string FieldName { get; }
        public PivotArea Area { get; set; }

        /// <summary>The field name when no caption is set.</summary>
        public string Caption
        {
            get { return string.IsNullOrEmpty(_Caption) ? FieldName : _Caption; }
            set { _Caption = value; }
        }

        public int Width { get; set; } = 100;
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();
        public XRPivotGridFieldAppearances Appearance { get; } = new XRPivotGridFieldAppearances();
    }

    public class XRPivotGridFieldCollection
    {
        private readonly List<XRPivotGridField> _Fields = new List<XRPivotGridField>();

        public int Count
        {
            get { return _Fields.Count; }
        }

        /// <summary>The first field with that field name, or null.</summary>
        public XRPivotGridField this[string pFieldName]
        {
            get { return _Fields.FirstOrDefault(_F => _F.FieldName == pFieldName); }
        }

        public XRPivotGridField Add(string pFieldName, PivotArea pArea)
        {
            XRPivotGridField _Field = new XRPivotGridField(pFieldName, pArea);
            _Fields.Add(_Field);
            return _Field;
        }

        public void Clear()
        {
            _Fields.Clear();
        }
    }

    public class PivotFieldValueInfo
    {
        public PivotGridValueType ValueType { get; set; }
    }

    public class PivotFieldDisplayTextEventArgs : EventArgs
    {
        public XRPivotGridField DataField { get; set; }
        public bool IsColumn { get; set; }
        public PivotGridValueType ValueType { get; set; }
        public string DisplayText { get; set; }
    }

    public class PivotCellDisplayTextEventArgs : EventArgs
    {
        public XRPivotGridField DataField { get; set; }
        public PivotGridValueType RowValueType { get; set; }
    }

    public class CustomExportCellEventArgs : EventArgs
    {
        public PivotFieldValueInfo RowValue { get; set; } = new PivotFieldValueInfo();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XRPivotGrid
    {
        public XRPivotGridAppearances Appearance { get; } = new XRPivotGridAppearances();
        public XRPivotGridFieldCollection Fields { get; } = new XRPivotGridFieldCollection();

        /// <summary>
        /// Neither event is ever raised in this stub, unlike DevExpress, where the report raises
        /// them while it prints the pivot grid.
        /// </summary>
        public event EventHandler<PivotFieldDisplayTextEventArgs> FieldValueDisplayText;
        public event EventHandler<CustomExportCellEventArgs> PrintCell;

        /// <summary>Replaces the fields with those of a layout written by PivotGridControl.SaveLayoutToStream.</summary>
        public void RestoreLayoutFromStream(Stream pStream)
        {
            // Only each field's name, area, caption, width and its two cell formats are taken from
            // the layout here, while DevExpress restores the layout's other saved settings as
            // well.
            Fields.Clear();
            PivotLayout.Read(pStream, (pName, pArea, pCaption, pWidth, pCellFormat, pTotalFormat) =>
            {
                XRPivotGridField _Field = Fields.Add(pName, pArea);
                _Field.Caption = pCaption;
                _Field.Width = pWidth;
                _Field.CellFormat.FormatType = pCellFormat.FormatType;
                _Field.CellFormat.FormatString = pCellFormat.FormatString;
                _Field.GrandTotalCellFormat.FormatType = pTotalFormat.FormatType;
                _Field.GrandTotalCellFormat.FormatString = pTotalFormat.FormatString;
            });
        }
    }
}
