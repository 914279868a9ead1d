/*
 * Extends the base edit form so that a grid added as content keeps its column widths per form
 * caption. Every key is built from Text at the moment it is used. The caption must therefore be
 * set before AddContent, and changing it later sends saves and loads to a different key.
 */
using System.Windows.Forms;
using static IxraFen.General.Message;

namespace rental.General
{
    public partial class EditForm : memdb.controls.editform
    {
        public EditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Grid content saves / loads its column widths keyed by the form caption; Alt+Delete restores the original widths
        /// </summary>
        public new void AddContent(Control pControl, bool pAutoResizeForm = false)
        {
            if (pControl is memdb.controls.grid)
            {
                memdb.controls.grid pGrid = pControl as memdb.controls.grid;
                // The snapshot under the "ori_" key is taken before the saved widths are loaded,
                // so it holds the widths the grid arrived with.
                Common.SaveColumnWidth(pGrid, "ori_" + this.Text);
                Common.LoadColumnWidth(pGrid, this.Text);
                // KeyPreview lets the form receive Alt+Delete before the focused grid does.
                this.KeyPreview = true;

                this.FormClosed += (sender, e) =>
                {
                    Common.SaveColumnWidth(pGrid, this.Text);
                };

                this.KeyDown += (sender, e) =>
                {
                    if (e.Alt)
                    {
                        if (e.KeyCode == Keys.Delete)
                        {
                            // The saved widths are reset before the snapshot is reloaded, and the
                            // close handler then saves the restored widths.
                            Common.ResetColumnWidth(pGrid, this.Text);
                            Common.LoadColumnWidth(pGrid, "ori_" + this.Text);
                            Common.ShowMessage("已還原欄位闊度。", MessageType.Information);
                        }
                    }
                };
            }
            base.AddContent(pControl, pAutoResizeForm);
        }
    }
}
