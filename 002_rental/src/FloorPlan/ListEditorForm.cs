using System;
using System.Linq;
using System.Windows.Forms;

namespace rental.FloorPlan
{
    /// <summary>
    /// Edits a comma list such as "1,2,3,4,5" one entry a line; Value joins the non-empty lines
    /// with commas again.
    /// </summary>
    public partial class ListEditorForm : Form
    {
        public ListEditorForm()
        {
            InitializeComponent();
        }

        public string Value
        {
            get
            {
                return string.Join(",", aList.Lines.Select(_Line => _Line.Trim()).Where(_Line => _Line != "").ToArray());
            }
            set
            {
                aList.Lines = (value ?? "").Split(',');
            }
        }
    }
}
