/*
 * Builds a tree of permission keys, ticks the keys stored for a user, and reads the ticked keys
 * back. InitSecurity must run first: it rebuilds the tree and registers every node in _NodeList
 * under its key through AddNode. LoadList and GetCheckedList work only through that dictionary. A
 * change made by the user passes down to all descendants through CheckAllNode, and AfterCheck
 * swaps the node image to show the state. The _Loading flag stops BeforeCheck from passing a
 * change down again while the code itself is changing many nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using static rental.Common;
namespace rental.Master
{
    public partial class UserSecurity : UserControl
    {
        TreeView aMainTreeView;
        ImageList aCheckState;
        /// <summary>
        /// While true, BeforeCheck returns at once, so check changes made by the code are not
        /// passed down to descendants a second time.
        /// </summary>
        private bool _Loading = false;

        /// <summary>
        /// Maps each permission key to its node. A repeated key replaces the earlier entry, and the
        /// earlier node stays in the tree but is no longer reported.
        /// </summary>
        Dictionary<string, TreeNode> _NodeList = new Dictionary<string, TreeNode>();

        public UserSecurity()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds one subtree per AccountGroup row in _auto_id order. If the table is empty, no group
        /// nodes are added.
        /// </summary>
        private void GenerateGroupKey(EventType pEventType, TreeNode pParent)
        {
            string _EventName = pEventType.ToString().ToLower();

            DataTable aDataTable = DBController.Fill("select * from [AccountGroup] order by _auto_id");

            foreach (DataRow aRow in aDataTable.Rows)
            {
                long _GroupID = Convert.ToInt64(aRow["_auto_id"]);

                // For example, EventType.Flat with group id 5 gives "flat-group-5", and its
                // children get keys such as "flat-group-5-pay-add" and "flat-group-5-exp-import".
                string _GroupKey = _EventName + "-group-" + _GroupID.ToString();

                TreeNode _GroupNode = AddNode(aRow["grp_name"].ToString(), _GroupKey, pParent);

                // The add-only keys are separate leaves under the group, beside the fuller payment
                // and expense subtrees.
                AddNode("繳款", _GroupKey + "-pay-add-only", _GroupNode);

                TreeNode _PaymentNode = AddNode("繳款記錄", _GroupKey + "-pay", _GroupNode);
                AddNode("新增", _GroupKey + "-pay-add", _PaymentNode);
                AddNode("修改", _GroupKey + "-pay-edit", _PaymentNode);
                AddNode("刪除", _GroupKey + "-pay-delete", _PaymentNode);
                AddNode("列印", _GroupKey + "-pay-print", _PaymentNode);

                AddNode("加入應收費用", _GroupKey + "-exp-add-only", _GroupNode);

                TreeNode _ExpenseNode = AddNode("應收", _GroupKey + "-exp", _GroupNode);
                AddNode("新增", _GroupKey + "-exp-add", _ExpenseNode);
                AddNode("修改", _GroupKey + "-exp-edit", _ExpenseNode);
                AddNode("刪除", _GroupKey + "-exp-delete", _ExpenseNode);
                AddNode("列印", _GroupKey + "-exp-print", _ExpenseNode);
                AddNode("匯入", _GroupKey + "-exp-import", _ExpenseNode);

                AddNode("會計報表", _GroupKey + "-report", _GroupNode);
            }
        }

        /// <summary>
        /// For EventType.Flat, gives the keys "flat-event-add", "flat-event-edit",
        /// "flat-event-delete" and "flat-event-done".
        /// </summary>
        private void GenerateEventKey(EventType pEventType, TreeNode pParent)
        {
            string _EventName = pEventType.ToString().ToLower();
            AddNode("加入", _EventName + "-event-add", pParent);
            AddNode("更改", _EventName + "-event-edit", pParent);
            AddNode("刪除", _EventName + "-event-delete", pParent);
            AddNode("完成/未完成", _EventName + "-event-done", pParent);
        }

        /// <summary>
        /// For example, the owner "customer" gives "customer-add", "customer-edit" and
        /// "customer-delete".
        /// </summary>
        private void GenerateAccountKey(string pOwnerKey, TreeNode pParent)
        {
            AddNode("新增", pOwnerKey + "-add", pParent);
            AddNode("修改", pOwnerKey + "-edit", pParent);
            AddNode("刪除", pOwnerKey + "-delete", pParent);
        }

        /// <summary>
        /// Nodes added with no parent become root nodes. Nodes added with a parent nest under it.
        /// </summary>
        public void InitSecurity()
        {
            // Both are cleared so that calling this again rebuilds the tree rather than adding
            // duplicate nodes.
            aMainTreeView.Nodes.Clear();
            this._NodeList.Clear();

            TreeNode aCheckInOut = AddNode("報到管理", "setup-checkinout");

            AddNode("更改日期", "checkinout-changedate", aCheckInOut);

            AddNode("課程預約", "setup-booking");
            AddNode("課程預約 (時間)", "setup-booking-time");

            TreeNode aInvoice = AddNode("發票管理", "setup-invoice");
            GenerateAccountKey("invoice", aInvoice);
            AddNode("列印", "invoice-print", aInvoice);

            TreeNode aCustomer = AddNode("會員資料", "setup-customer");
            GenerateAccountKey("customer", aCustomer);

            TreeNode aCoach = AddNode("導師資料", "setup-coach");
            GenerateAccountKey("coach", aCoach);

            TreeNode aCourse = AddNode("課程資料", "setup-course");
            GenerateAccountKey("course", aCourse);

            TreeNode aLocker = AddNode("儲物櫃資料", "setup-locker");
            GenerateAccountKey("locker", aLocker);
            AddNode("退還", "locker-return", aLocker);
            AddNode("可用/停用", "locker-enabled", aLocker);

            TreeNode aProduct = AddNode("貨品資料", "setup-product");
            GenerateAccountKey("product", aProduct);
            AddNode("停用/可用", "product-enabled", aProduct);

            TreeNode aCustomerLogNode = AddNode("會員出入記錄", "setup-customer-log");
            TreeNode aCustomerEventNode = AddNode("會員事件記錄", "setup-customer-event");

            GenerateAccountKey("cust-event", aCustomerEventNode);

            TreeNode aFlat = AddNode("物業資料", "flat");
            GenerateAccountKey("flat", aFlat);
            AddNode("列印收據", "flat-print-re", aFlat);
            AddNode("列印 Debit Note", "flat-print-dn", aFlat);
            AddNode("按揭資料", "flat-mortgage", aFlat);
            AddNode("停租", "flat-stop", aFlat);
            // Reads the database, so the number of group subtrees under this node depends on the
            // AccountGroup rows at call time.
            GenerateGroupKey(EventType.Flat, aFlat);

            TreeNode aContract = AddNode("合約管理", "contract");
            AddNode("修改", "contract-edit", aContract);
            AddNode("列印借用書", "contract-print", aContract);
            AddNode("停租", "contract-stop", aContract);
            AddNode("取消租約", "contract-cancel", aContract);

            TreeNode aEvent = AddNode("事件資料", "flat-event");
            GenerateEventKey(EventType.Flat, aEvent);

            TreeNode aGL = AddNode("總賬日記賬", "acc-gl");
            GenerateAccountKey("acc-gl", aGL);

            TreeNode aBank = AddNode("銀行/現金資料", "acc-bank");
            GenerateAccountKey("acc-bank", aBank);

            TreeNode aTemplate = AddNode("文字樣板", "template");
            GenerateAccountKey("template", aTemplate);

            TreeNode aCustomerExpEvent = AddNode("會員上堂記錄", "report-checkinout");
            GenerateAccountKey("report-checkinout", aCustomerExpEvent);
            AddNode("簽名", "report-checkinout-sign", aCustomerExpEvent);

            TreeNode aReport = AddNode("報表", "report");
            AddNode("每日收款結算報表", "report-payment", aReport);
            AddNode("會員課程數量報表", "report-course-count", aReport);
            AddNode("導師佣金報表", "report-coach-commission", aReport);
            AddNode("會員銷售報表", "report-customer", aReport);
            AddNode("會員會藉到期報表", "report-customer-membership", aReport);



            TreeNode aSetup = AddNode("系統設定", "setup");
            TreeNode aMembership = AddNode("會籍資料", "setup-membership", aSetup);
            GenerateAccountKey("membership", aMembership);
            TreeNode aCourseType = AddNode("課堂類別資料", "setup-course-type", aSetup);
            GenerateAccountKey("course-type", aCourseType);
            AddNode("其他設定", "setup-other", aSetup);
            AddNode("選擇設定", "setup-choose", aSetup);
            TreeNode aUser = AddNode("員工管理", "setup-user", aSetup);
            GenerateAccountKey("user", aUser);
        }

        /// <summary>
        /// This only sets nodes to checked and never clears them, so any earlier ticks remain. Call
        /// InitSecurity or CheckAll(false) first for a clean load.
        /// </summary>
        public void LoadList(long pUserAutoID)
        {
            DataTable dtRole = DBController.Fill(string.Format(@"select * from UserSecurity 
                                                                                where uss_usr_auto_id = {0}", pUserAutoID));

            foreach (DataRow aRow in dtRole.Rows)
            {
                string _Key = aRow["uss_key"].ToString();
                // Stored keys that have no node in the current tree are skipped. Because the
                // change comes from code, its action is Unknown, so it is not passed down to child
                // nodes.
                if (this._NodeList.ContainsKey(_Key)) this._NodeList[_Key].Checked = true;
            }
        }

        /// <summary>
        /// Returns every checked key across the whole tree, including parents, in key order rather
        /// than tree order.
        /// </summary>
        public List<string> GetCheckedList()
        {
            List<string> aList = new List<string>();
            var aData = from _Node in _NodeList
                        where _Node.Value.Checked
                        orderby _Node.Key
                        select _Node.Key;
            aList = aData.ToList<string>();
            return aList;
        }


        /// <summary>
        /// Adds a node to the given parent, or at the root when no parent is given. The key serves
        /// as the TreeNode name, the Tag and the dictionary key.
        /// </summary>
        private TreeNode AddNode(string pCaption, string pKey, TreeNode pParent = null)
        {
            TreeNode aNode;
            if (pParent == null)
                aNode = this.aMainTreeView.Nodes.Add(pKey, pCaption);
            else
                aNode = pParent.Nodes.Add(pKey, pCaption);
            // New nodes start with the unchecked image. AfterCheck swaps the image when the state
            // changes.
            aNode.ImageIndex = aCheckState.Images.IndexOfKey("unchecked");
            aNode.SelectedImageIndex = aCheckState.Images.IndexOfKey("unchecked");
            aNode.Tag = pKey;
            this._NodeList[pKey] = aNode;

            return aNode;
        }

        /// <summary>
        /// Sets every node in the tree, raising _Loading for the whole pass.
        /// </summary>
        public void CheckAll(bool pChecked)
        {
            _Loading = true;
            CheckAllNode(pChecked);
            _Loading = false;
        }

        /// <summary>
        /// Passing no parent starts from the root nodes. Each node is set first, and then its own
        /// children are handled depth first.
        /// </summary>
        private void CheckAllNode(bool pChecked, TreeNode pParent = null)
        {
            if (pParent == null)
            {
                foreach (TreeNode aNode in aMainTreeView.Nodes)
                {
                    aNode.Checked = pChecked;
                    CheckAllNode(pChecked, aNode);
                }
            }
            else
            {
                foreach (TreeNode aChildNode in pParent.Nodes)
                {
                    aChildNode.Checked = pChecked;
                    CheckAllNode(pChecked, aChildNode);
                }
            }
        }

        private void aMainTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the node image in step with Checked, because the check state is shown through the
        /// ImageList images.
        /// </summary>
        private void aMainTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                e.Node.ImageIndex = aCheckState.Images.IndexOfKey("checked");
                e.Node.SelectedImageIndex = aCheckState.Images.IndexOfKey("checked");
            }
            else
            {
                e.Node.ImageIndex = aCheckState.Images.IndexOfKey("unchecked");
                e.Node.SelectedImageIndex = aCheckState.Images.IndexOfKey("unchecked");
            }
        }

        /// <summary>
        /// Passes the new state down to every descendant of the node the user changed.
        /// </summary>
        private void aMainTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (_Loading) return;
            
                // Changes made by code, including those from CheckAllNode, have the action Unknown
                // and are ignored here, which stops nested recursion.
                if (e.Action != TreeViewAction.Unknown)
                {

                    // The event fires before the change, so the new state is the opposite of the
                    // current e.Node.Checked.
                    CheckAllNode(!e.Node.Checked, e.Node);
                }
           
        }

        /// <summary>
        /// Lets a click on a node's text toggle its check state, in the same way as changing the
        /// state directly.
        /// </summary>
        private void aMainTreeView_Click(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, so it is converted to tree coordinates
            // before the hit test.
            TreeViewHitTestInfo info = this.aMainTreeView.HitTest(this.aMainTreeView.PointToClient(Cursor.Position));

            // Clicks on the image, the indent or empty space are ignored.
            if (info.Location == TreeViewHitTestLocations.Label)
            {
                if (info.Node == null) return;

                // Raised so that BeforeCheck does not pass the change down a second time while
                // this handler sets the node and its descendants itself.
                this._Loading = true;
                TreeNode node = info.Node;
                if (node != null)
                {
                    // Flipping a checked parent clears it and its whole subtree. Flipping an
                    // unchecked parent checks the whole subtree.
                    node.Checked = !node.Checked;
                    CheckAllNode(node.Checked, node);
                }
                this._Loading = false;

                // Selecting the node after the toggle keeps the highlight on the node that was
                // clicked.
                this.aMainTreeView.SelectedNode = info.Node;
            }
                

        }
              

    }
}
