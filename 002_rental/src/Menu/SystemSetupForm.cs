/*
 * Builds the system setup menu and, through OnSetup, loads stored settings into a SettingsForm
 * dialog and writes them back when the dialog closes with OK. The two settings buttons share
 * OnSetup and differ only by the OnSetupArgs object given to AddButton, which OnSetup reads back
 * from ButtonClickArgs.Args. Values come from Common.GetSetting and Common.GetRegisterValue with
 * defaults, and the invoice, contract and customer counters come from Common's code getters. On OK
 * the same keys are written with the matching setters. Printer, designer and image-path values are
 * saved for any user, but most other settings are saved only when Common.IsAdmin() is true.
 */
using System;
using System.Collections.Generic;
using SeasonWorkshop;
using IxraFen.Database;
using System.Data;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using rental.General;

namespace rental.Menu
{
    /// <summary>
    /// Menu form whose buttons open master listings, the settings dialog, a manual backup, floor
    /// plan design and the about box.
    /// </summary>
    public class SystemSetupForm : memdb.controls.menuform
    {
        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SystemSetupForm()
        {
            // Sets up the container and title before buttons are added.
            InitializeComponent();

            // The first four buttons pass Common.CheckUserKey for their own setup key as the sixth
            // argument; F1, F2, F6 and F7 are their shortcut keys.
            AddButton("會籍資料", "setup", System.Windows.Forms.Keys.F1,
                1, (object sender, memdb.controls.ButtonClickArgs e) => { rental.Master.MembershipEdit.OnShowListing(sender, e); }, null, Common.CheckUserKey("setup-membership"), "");
            AddButton("課堂類別資料", "setup", System.Windows.Forms.Keys.F2,
                1, (object sender, memdb.controls.ButtonClickArgs e) => { rental.Master.CourseTypeEdit.OnShowListing(sender, e); }, null, Common.CheckUserKey("setup-course-type"), "");
            // Both settings buttons use OnSetup: (false, true) opens the full dialog with the
            // listing tab hidden, and (true, false) opens only the listing with a close button.
            AddButton("其他設定", "setup", System.Windows.Forms.Keys.F6,
                1, OnSetup, new OnSetupArgs(false, true), Common.CheckUserKey("setup-other"), "");
            AddButton("選擇設定", "setup", System.Windows.Forms.Keys.F7,
                1, OnSetup, new OnSetupArgs(true, false), Common.CheckUserKey("setup-choose"), "");

            // UserEdit.OnShowListing is passed directly as the handler, so its signature must
            // match the button click delegate.
            AddButton("員工管理", "key", Keys.None, 1, rental.Master.UserEdit.OnShowListing, null, Common.CheckUserKey("setup-user"), "");
            // Manual backup, offered without a user-key check.
            AddButton("人手備份", "key", Keys.None, 1,
                (object sender, memdb.controls.ButtonClickArgs e) =>
                {
                    // The backup runs only if the user answers OK; the prompt asks that no other
                    // computer use the system during the backup.
                    if (Common.ShowMessage("是否確定人手備份？備份期間請確定其他電腦沒有使用系統中。", IxraFen.General.Message.MessageType.OKCancel) == DialogResult.OK)
                    {
                        // BackupDirect returns a bool that only chooses between the success and
                        // the error message.
                        bool success = backup.BackupDirect();
                        if (success) Common.ShowMessage("備份完成。", IxraFen.General.Message.MessageType.Success);
                        else Common.ShowMessage("備份發生錯誤！", IxraFen.General.Message.MessageType.Error);
                    }
                }, null, true, "");
            // The floor plan in design mode: its units are drawn, moved and sized here and saved
            // for the main menu's 租約平面圖, on the first enabled plan or a new one.
            AddButton("租約平面圖", "setup", Keys.None, 1,
                (object sender, memdb.controls.ButtonClickArgs e) =>
                {
                    // Only enabled plans are read, ordered by flr_index then flr_caption, so the
                    // first row is the plan that opens.
                    DataTable _FloorPlan = Common.DBController.Fill("select * from FloorPlan where flr_enabled = 1 order by flr_index, flr_caption");
                    using (FloorPlan.FloorPlanForm _FloorPlanForm = new FloorPlan.FloorPlanForm())
                    {
                        // With no enabled plan, the form gets an empty caption and id -1;
                        // otherwise it gets the first row's caption and _auto_id. The date is the
                        // system date from Common.DBController with the time part dropped.
                        _FloorPlanForm.Init(_FloorPlan.Rows.Count > 0 ? _FloorPlan.Rows[0]["flr_caption"].ToString() : "", _FloorPlan.Rows.Count > 0 ? Convert.ToInt64(_FloorPlan.Rows[0]["_auto_id"]) : -1, Common.DBController.GetSystemDateTime().Date);
                        // ShowDesign is called before ShowDialog, and the title is set after it
                        // but before the form is shown.
                        _FloorPlanForm.ShowDesign();
                        _FloorPlanForm.Text = "租約平面圖";
                        // Blocks until the form closes; the using block then disposes it.
                        _FloorPlanForm.ShowDialog();
                    }
                }, null, true, "");
            AddButton("關於我們", "light", Keys.None, 1,
                (object sender, memdb.controls.ButtonClickArgs e) =>
                {
                    // Shows the about box modally; the using block disposes it whatever the
                    // result.
                    using (AboutForm fm = new AboutForm())
                    {
                        if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                        }
                    }
                }, null, true, "");
            // Exit passes 2 where every other button here passes 1; it closes this form.
            AddButton("退出", "cancel", System.Windows.Forms.Keys.F12,
                2, (object sender, memdb.controls.ButtonClickArgs e) => { Close(); }, null, true, "");

            // Called once, after every button has been added.
            RefreshButton();
        }
        /// <summary>
        /// Carries the page choice to OnSetup through the button's Args. Both fields start as true,
        /// but the constructor always overwrites them.
        /// </summary>
        private class OnSetupArgs : EventArgs
        {
            public bool ListingPage = true;
            public bool OtherPage = true;
            public OnSetupArgs(bool pListingPage, bool pOtherPage)
            {
                ListingPage = pListingPage;
                OtherPage = pOtherPage;
            }
        }
        /// <summary>
        /// Fills a SettingsForm from stored values, shows it modally, and on OK writes the values
        /// back. The cast expects e to be a ButtonClickArgs whose Args is an OnSetupArgs, as both
        /// settings buttons supply. Reading happens in a fixed order: a try block for years,
        /// counters and printers, then the page choice, account groups and the remaining settings.
        /// </summary>
        private void OnSetup(object sender, EventArgs e)
        {
            OnSetupArgs arg = (e as memdb.controls.ButtonClickArgs).Args as OnSetupArgs;
            using (SettingsForm sf = new SettingsForm())
            {
                // Loading stays true while every field below is filled and is cleared just before
                // ShowDialog.
                sf.Loading = true;
                sf.Icon = Icon;
                decimal yearBefore = new decimal(5);
                decimal yearAfter = new decimal(3);
                // When a setting is absent, GetSetting returns the default text "5" or "3", which
                // TryParse then reads.
                string yb = Common.GetSetting("passyears", "5");
                string ya = Common.GetSetting("forecastyears", "3");
                decimal.TryParse(yb, out yearBefore);
                decimal.TryParse(ya, out yearAfter);
                // The image path comes from the Path section under flat-image. On OK it is written
                // back for every user.
                sf.ImagePath = Common.GetRegisterValue("Path", "flat-image", "");
                // If anything in this block throws, the error text is shown after a line break and
                // the method carries on, so the dialog still opens with whatever was set before
                // the failure.
                try
                {
                    sf.YearBefore = yearBefore;
                    sf.YearAfter = yearAfter;
                    // Counters 1 to 3 get their next invoice codes. On OK they are written back
                    // only if the form reports that the numbers changed.
                    sf.SetNextNumber(1, Common.GetInvoiceCode(1, true, true));
                    sf.SetNextNumber(2, Common.GetInvoiceCode(2, true, true));
                    sf.SetNextNumber(3, Common.GetInvoiceCode(3, true, true));

                    // Printer and report-designer values are read through GetRegisterValue with
                    // empty defaults.
                    sf.GeneralPrinter = Common.GetRegisterValue("Printer", "generalprinter", "");
                    sf.ReportPrinter = Common.GetRegisterValue("Printer", "reportprinter", "");
                    sf.ReportDesigner = Common.GetRegisterValue("Design", "report", "");
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤\r\n" + ex.Message, IxraFen.General.Message.MessageType.Error);
                }
                // ListingPage decides the layout: true shows only the listing with a close button
                // and the 選擇設定 title, and false hides the listing tab.
                if (arg.ListingPage)
                {
                    sf.ShowCloseButtonOnly();
                    sf.ShowListingOnly();
                    sf.Text = "選擇設定";
                }
                else
                {
                    sf.HideListingTabPage();
                }
                // Account groups are read in _auto_id order and handed to the form only when there
                // are at least three. Each row maps its _auto_id to its grp_code and grp_accname,
                // so rows 1, 2 and 3 give three entries keyed 1, 2 and 3. With two rows the form
                // gets no group data.
                DataTable accgrp = Common.DBController.Fill("select * from AccountGroup order by _auto_id");
                if (accgrp.Rows.Count >= 3)
                {
                    Dictionary<long, Tuple<string, string>> rd = new Dictionary<long, Tuple<string, string>>();
                    foreach (DataRow dr in accgrp.Rows)
                    {
                        rd[Convert.ToInt64(dr["_auto_id"])] = new Tuple<string, string>(dr["grp_code"].ToString(), dr["grp_accname"].ToString());
                    }
                    sf.SetGroupData(rd);
                }
                // The balance group code and name are plain settings, separate from the
                // AccountGroup rows.
                sf.GroupBalanceCode = Common.GetSetting("group_balance_code", "");
                sf.GroupBalanceName = Common.GetSetting("group_balance_name", "");

                // Chart-of-account ids are read as long, with -1 when the setting is missing.
                sf.COAMortgage = Common.GetSetting<long>("coa_mortgage", -1);
                sf.COAMortgageInterest = Common.GetSetting<long>("coa_mortgage_int", -1);
                sf.COALand = Common.GetSetting<long>("coa_land", -1);
                sf.COARate = Common.GetSetting<long>("coa_rate", -1);
                sf.COAFee = Common.GetSetting<long>("coa_fee", -1);
                sf.COAInsurance = Common.GetSetting<long>("coa_insurance", -1);
                sf.COAWater = Common.GetSetting<long>("coa_water", -1);
                sf.COAElectric = Common.GetSetting<long>("coa_electric", -1);
                sf.COAProfitLoss = Common.GetSetting<long>("coa_pl", -1);
                sf.COARetainedProfitLoss = Common.GetSetting<long>("coa_rpl", -1);
                // Only the date part of the system start date is shown.
                sf.SystemInitDate = Common.GetSystemStartDate().Date;
                // The company name falls back to "DEMO Company"; the other company fields fall
                // back to empty text.
                sf.CompanyFullName = Common.GetSetting("comp_name", "DEMO Company");
                sf.CompanyAddress = Common.GetSetting("comp_address", "");
                sf.CompanyTel = Common.GetSetting("comp_tel", "");
                sf.CompanyFax = Common.GetSetting("comp_fax", "");
                sf.CompanyEmail = Common.GetSetting("comp_email", "");
                sf.ReceiptFooter = Common.GetSetting("comp_rec_footer", "");
                sf.DebitNoteFooter = Common.GetSetting("comp_dn_footer", "");
                sf.DebitNoteDetails = Common.GetSetting("comp_dn_details", "");

                sf.ReportSumFlatMortgage = Common.GetSetting("report_sumflat_mor", "");
                sf.ReportSumFlat = Common.GetSetting("report_sumflat", "");
                sf.ReportSumCar = Common.GetSetting("report_sumcar", "");
                // The two report-sum accounts are ids read as long with -1 as the default, while
                // the three report-sum values above them are text.
                sf.ReportSumCOAOthers = Common.GetSetting<long>("report_sumother", -1);
                sf.ReportSumCOAMaintenance = Common.GetSetting<long>("report_summain", -1);
                // These colors are stored as ARGB integers. Missing rent, paid-rent and header
                // colors default to Transparent's value, and the reserve fore and back colors
                // default to White and Black.
                int cl = Common.GetSetting<int>("color_rent", System.Drawing.Color.Transparent.ToArgb());
                int cpl = Common.GetSetting<int>("color_paidrent", System.Drawing.Color.Transparent.ToArgb());
                int mhf = Common.GetSetting<int>("color_mainheaderfore", System.Drawing.Color.Transparent.ToArgb());
                int mhb = Common.GetSetting<int>("color_mainheaderback", System.Drawing.Color.Transparent.ToArgb());
                int rf = Common.GetSetting<int>("color_reservefore", System.Drawing.Color.White.ToArgb());
                int rb = Common.GetSetting<int>("color_reserveback", System.Drawing.Color.Black.ToArgb());

                // FromArgb rebuilds each Color from the stored integer, the reverse of the ToArgb
                // used when saving.
                sf.ColorRent = System.Drawing.Color.FromArgb(cl);
                sf.ColorPaidRent = System.Drawing.Color.FromArgb(cpl);
                sf.ColorMainHeaderFore = System.Drawing.Color.FromArgb(mhf);
                sf.ColorMainHeaderBack = System.Drawing.Color.FromArgb(mhb);
                sf.ReserveForeColor = System.Drawing.Color.FromArgb(rf);
                sf.ReserveBackColor = System.Drawing.Color.FromArgb(rb);

                // Six account ids start at -1 and are parsed from text settings whose default is
                // "-1".
                long dia = -1;
                long moa = -1;
                long yea = -1;
                long diaD = -1;
                long moaD = -1;
                long yeaD = -1;
                // These keys are read here and written on save with the same spelling, so both
                // places must change together.
                long.TryParse(Common.GetSetting("dialyaccount", "-1"), out dia);
                long.TryParse(Common.GetSetting("monthaccount", "-1"), out moa);
                long.TryParse(Common.GetSetting("yearaccount", "-1"), out yea);
                long.TryParse(Common.GetSetting("dialyaccountdeposit", "-1"), out diaD);
                long.TryParse(Common.GetSetting("monthaccountdeposit", "-1"), out moaD);
                long.TryParse(Common.GetSetting("yearaccountdeposit", "-1"), out yeaD);

                sf.DailyAccount = dia;
                sf.MonthlyAccount = moa;
                sf.YearlyAccount = yea;
                sf.DailyAccountDeposit = diaD;
                sf.MonthlyAccountDeposit = moaD;
                sf.YearlyAccountDeposit = yeaD;

                // The contract texts are plain strings with empty defaults, written back under the
                // same keys on admin save.
                sf.ContractRemark = Common.GetSetting("contract_remark", "");
                sf.ContractPayable1 = Common.GetSetting("contract_payable1", "");
                sf.ContractAccount1 = Common.GetSetting("contract_account1", "");
                sf.ContractBank1 = Common.GetSetting("contract_bank1", "");
                sf.ContractPayable2 = Common.GetSetting("contract_payable2", "");
                sf.ContractAccount2 = Common.GetSetting("contract_account2", "");
                sf.ContractBank2 = Common.GetSetting("contract_bank2", "");
                sf.ContractLeftFooter = Common.GetSetting("contract_leftfooter", "");
                sf.ContractRightFooter = Common.GetSetting("contract_rightfooter", "");
                sf.ContractFooterNote = Common.GetSetting("contract_footernote", "");

                sf.InvoiceRemark = Common.GetSetting("invoice_remark", "");
                sf.DepositRemark = Common.GetSetting("deposit_remark", "");
                sf.SMSLink = Common.GetSetting("sms_link", "");
                sf.WebClientLink = Common.GetSetting("webcustomer_link", "");

                // The next contract and customer numbers come back as text; on save each is stored
                // only if it parses as an int.
                sf.ContractNextNumber = Common.GetContractCode(true, true);
                sf.CustomerNextNumber = Common.GetCustomerCode(true, true);
                // The default receipt SMS is a template with {company}, {custname}, {paiddate},
                // {paidamount} and {invcode} placeholders.
                sf.SMSReceipt = Common.GetSetting("sms_invoice_receipt", "[{company}]，親愛的{custname}，在。[{paiddate}]已收到您的款項︰{paidamount}，發票編號︰{invcode}。謝謝您的支持，{company}上。");
                sf.SMSNotice = Common.GetSetting("sms_invoice_notice", "");

                // Lock and book colors pass the stored text and a fallback color to
                // Common.TransformColor. On save they are written as ARGB integer strings, the
                // same form the color_ keys use.
                sf.LockForeColor = Common.TransformColor(Common.GetSetting("lock_forecolor", ""), System.Drawing.Color.Black);
                sf.LockBackColor = Common.TransformColor(Common.GetSetting("lock_backcolor", ""), System.Drawing.Color.FromArgb(128, 255, 128));
                sf.LockerDisableForeColor = Common.TransformColor(Common.GetSetting("lock_disablefore", ""), System.Drawing.Color.Black);
                sf.LockerDisableBackColor = Common.TransformColor(Common.GetSetting("lock_disableback", ""), System.Drawing.Color.FromArgb(255, 192, 192));
                sf.LockerWarnForeColor = Common.TransformColor(Common.GetSetting("lock_warnfore", ""), System.Drawing.Color.Black);
                sf.LockerWarnBackColor = Common.TransformColor(Common.GetSetting("lock_warnback", ""), System.Drawing.Color.FromArgb(255, 192, 192));

                sf.BookForeColor = Common.TransformColor(Common.GetSetting("book_forecolor", ""), System.Drawing.Color.White);
                sf.BookBackColor = Common.TransformColor(Common.GetSetting("book_backcolor", ""), System.Drawing.Color.Blue);
                sf.BookPreserveForeColor = Common.TransformColor(Common.GetSetting("book_preservefore", ""), System.Drawing.Color.White);
                sf.BookPreserveBackColor = Common.TransformColor(Common.GetSetting("book_preserveback", ""), System.Drawing.Color.Green);
                // Defaults to 1; on save the value is held between 1 and 5.
                sf.CustomerPhotoLimit = Common.GetSetting<decimal>("img_cust_size_limit", 1);
                // Read with the generic GetSetting as a string, with an empty default.
                sf.CheckOutTel = Common.GetSetting<string>("checkout-tel", "");

                sf.PrintInvoiceCompanyInfo = Common.GetSetting("print_inv_comp", "");
                sf.PrintInvoiceFooter = Common.GetSetting("print_inv_footer", "");

                // The sign link defaults are format strings with numbered placeholders such as
                // {0}.
                sf.SignLink = Common.GetSetting("sign_link", "http://sms-gateway.example:800/?page=insertSMS&id={0}&password={1}&mobile={2}&title={3}&body={4}&showResult=true");
                sf.SignImageLink = Common.GetSetting("sign_imglink", "http://www.sign-service.example/App/Sms/signature/{0}.jpg");
                sf.SignDeleteLink = Common.GetSetting("sign_dellink", "http://www.sign-service.example/App/Sms/signature/del.php?no={0}");

                sf.AgreeHeader = Common.GetSetting("agree_header", "");
                sf.AgreeSubHeader = Common.GetSetting("agree_subheader", "");
                sf.AgreeDetails = Common.GetSetting("agree_details", "");
                sf.AgreeTitle1 = Common.GetSetting("agree_title1", "");
                sf.AgreeTitle2 = Common.GetSetting("agree_title2", "");

                // The logo is loaded through GetImage and saved with SaveImage under the same key
                // on admin save.
                sf.LogoImage = Common.GetImage("comp_logo");

                // Filling is done, so Loading is cleared right before the dialog is shown.
                sf.Loading = false;
                // Nothing is written unless the dialog returns OK.
                if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The years are saved with format f0, so a value of 4.6 is stored as "5".
                    Common.SetSetting("passyears", sf.YearBefore.ToString("f0"));
                    Common.SetSetting("forecastyears", sf.YearAfter.ToString("f0"));
                    // Counters are rewritten only when the form reports a change, so an untouched
                    // dialog leaves concurrent numbering as stored.
                    if (sf.GetChangeNextNumber())
                    {
                        Common.SetInvoiceCode(1, sf.GetNextNumber(1));
                        Common.SetInvoiceCode(2, sf.GetNextNumber(2));
                        Common.SetInvoiceCode(3, sf.GetNextNumber(3));

                        int intContractCode = 0;
                        // intContractCode is reused for the customer code. Each value is stored
                        // only when its text parses as an int, so "00125" sets 125 and "A12" sets
                        // nothing.
                        if (int.TryParse(sf.ContractNextNumber, out intContractCode)) Common.SetContractCode(intContractCode);
                        if (int.TryParse(sf.CustomerNextNumber, out intContractCode)) Common.SetCustomerCode(intContractCode);
                    }
                    // The printer, designer and image path are written for every user, before the
                    // admin check.
                    Common.SetRegisterValue("Printer", "generalprinter", sf.GeneralPrinter);
                    Common.SetRegisterValue("Printer", "reportprinter", sf.ReportPrinter);
                    Common.SetRegisterValue("Design", "report", sf.ReportDesigner);
                    Common.SetRegisterValue("Path", "flat-image", sf.ImagePath);
                    // Everything below is written only for admins. For other users, changes made
                    // in the dialog to these fields are not saved.
                    if (Common.IsAdmin())
                    {
                        Dictionary<long, Tuple<string, string>> grpdict = sf.GetGroupData();
                        // Groups are written back only when the form returns at least three
                        // entries. Each row is updated by its _auto_id, which is a long placed in
                        // the SQL text, while the code and name go in as parameters.
                        if (grpdict.Count >= 3)
                        {
                            foreach (long grpid in grpdict.Keys)
                            {
                                string sql = "update AccountGroup set grp_code = @1, grp_accname = @2 where _auto_id = " + grpid.ToString();
                                CommandInfo ci = new CommandInfo(sql, IxraFen.Database.CommandType.ExecuteNonQuery, false);
                                ci.AddParameter("@1", DbType.String, grpdict[grpid].Item1);
                                ci.AddParameter("@2", DbType.String, grpdict[grpid].Item2);
                                bool rs = Common.DBController.Execute(ci);
                            }
                        }
                        Common.SetSetting("group_balance_code", sf.GroupBalanceCode);
                        Common.SetSetting("group_balance_name", sf.GroupBalanceName);

                        // Chart-of-account ids and the system start date are saved only when the
                        // form's ChangeCOA is true, so other saves leave them as stored.
                        if (sf.ChangeCOA)
                        {
                            Common.SetSetting("coa_mortgage", sf.COAMortgage.ToString());
                            Common.SetSetting("coa_mortgage_int", sf.COAMortgageInterest.ToString());
                            Common.SetSetting("coa_land", sf.COALand.ToString());
                            Common.SetSetting("coa_rate", sf.COARate.ToString());
                            Common.SetSetting("coa_fee", sf.COAFee.ToString());
                            Common.SetSetting("coa_insurance", sf.COAInsurance.ToString());
                            Common.SetSetting("coa_water", sf.COAWater.ToString());
                            Common.SetSetting("coa_electric", sf.COAElectric.ToString());
                            Common.SetSetting("coa_pl", sf.COAProfitLoss.ToString());
                            Common.SetSetting("coa_rpl", sf.COARetainedProfitLoss.ToString());

                            Common.SetSystemStartDate(sf.SystemInitDate);
                        }
                        Common.SetSetting("comp_name", sf.CompanyFullName);
                        Common.SetSetting("comp_address", sf.CompanyAddress);
                        Common.SetSetting("comp_tel", sf.CompanyTel);
                        Common.SetSetting("comp_fax", sf.CompanyFax);
                        Common.SetSetting("comp_email", sf.CompanyEmail);
                        Common.SetSetting("comp_rec_footer", sf.ReceiptFooter);
                        Common.SetSetting("comp_dn_footer", sf.DebitNoteFooter);
                        Common.SetSetting("comp_dn_details", sf.DebitNoteDetails);

                        Common.SetSetting("report_sumflat_mor", sf.ReportSumFlatMortgage);
                        Common.SetSetting("report_sumflat", sf.ReportSumFlat);
                        Common.SetSetting("report_sumcar", sf.ReportSumCar);
                        Common.SetSetting("report_sumother", sf.ReportSumCOAOthers.ToString());
                        Common.SetSetting("report_summain", sf.ReportSumCOAMaintenance.ToString());
                        // Colors are saved as ARGB integer text: Color.White gives "-1" and
                        // Color.Black gives "-16777216".
                        Common.SetSetting("color_rent", sf.ColorRent.ToArgb().ToString());
                        Common.SetSetting("color_paidrent", sf.ColorPaidRent.ToArgb().ToString());
                        Common.SetSetting("color_mainheaderfore", sf.ColorMainHeaderFore.ToArgb().ToString());
                        Common.SetSetting("color_mainheaderback", sf.ColorMainHeaderBack.ToArgb().ToString());
                        Common.SetSetting("color_reservefore", sf.ReserveForeColor.ToArgb().ToString());
                        Common.SetSetting("color_reserveback", sf.ReserveBackColor.ToArgb().ToString());

                        // The account ids are saved as their long text, so -1 is stored as "-1"
                        // and read back by the TryParse calls above.
                        Common.SetSetting("dialyaccount", sf.DailyAccount.ToString());
                        Common.SetSetting("monthaccount", sf.MonthlyAccount.ToString());
                        Common.SetSetting("yearaccount", sf.YearlyAccount.ToString());
                        Common.SetSetting("dialyaccountdeposit", sf.DailyAccountDeposit.ToString());
                        Common.SetSetting("monthaccountdeposit", sf.MonthlyAccountDeposit.ToString());
                        Common.SetSetting("yearaccountdeposit", sf.YearlyAccountDeposit.ToString());

                        Common.SetSetting("contract_remark", sf.ContractRemark);
                        Common.SetSetting("contract_payable1", sf.ContractPayable1);
                        Common.SetSetting("contract_account1", sf.ContractAccount1);
                        Common.SetSetting("contract_bank1", sf.ContractBank1);
                        Common.SetSetting("contract_payable2", sf.ContractPayable2);
                        Common.SetSetting("contract_account2", sf.ContractAccount2);
                        Common.SetSetting("contract_bank2", sf.ContractBank2);
                        Common.SetSetting("contract_leftfooter", sf.ContractLeftFooter);
                        Common.SetSetting("contract_rightfooter", sf.ContractRightFooter);
                        Common.SetSetting("contract_footernote", sf.ContractFooterNote);

                        Common.SetSetting("invoice_remark", sf.InvoiceRemark);
                        Common.SetSetting("deposit_remark", sf.DepositRemark);
                        Common.SetSetting("sms_link", sf.SMSLink);
                        Common.SetSetting("webcustomer_link", sf.WebClientLink);
                        Common.SetSetting("sms_invoice_receipt", sf.SMSReceipt);
                        Common.SetSetting("sms_invoice_notice", sf.SMSNotice);

                        Common.SetSetting("lock_forecolor", sf.LockForeColor.ToArgb().ToString());
                        Common.SetSetting("lock_backcolor", sf.LockBackColor.ToArgb().ToString());
                        Common.SetSetting("lock_disablefore", sf.LockerDisableForeColor.ToArgb().ToString());
                        Common.SetSetting("lock_disableback", sf.LockerDisableBackColor.ToArgb().ToString());
                        Common.SetSetting("lock_warnfore", sf.LockerWarnForeColor.ToArgb().ToString());
                        Common.SetSetting("lock_warnback", sf.LockerWarnBackColor.ToArgb().ToString());

                        Common.SetSetting("book_forecolor", sf.BookForeColor.ToArgb().ToString());
                        Common.SetSetting("book_backcolor", sf.BookBackColor.ToArgb().ToString());
                        Common.SetSetting("book_preservefore", sf.BookPreserveForeColor.ToArgb().ToString());
                        Common.SetSetting("book_preserveback", sf.BookPreserveBackColor.ToArgb().ToString());

                        // The photo limit is held between 1 and 5 and rounded to a whole number: 0
                        // or less becomes 1, 7 becomes 5, and 2.5 becomes "2" because Math.Round
                        // on a decimal rounds halves to even.
                        decimal img_siz = sf.CustomerPhotoLimit;
                        if (img_siz <= 0) img_siz = 1;
                        if (img_siz > 5) img_siz = 5;

                        Common.SetSetting("img_cust_size_limit", Math.Round(img_siz, 0).ToString());
                        
                        Common.SetSetting("checkout-tel", sf.CheckOutTel);
                        Common.SetSetting("print_inv_comp", sf.PrintInvoiceCompanyInfo);
                        Common.SetSetting("print_inv_footer", sf.PrintInvoiceFooter);

                        Common.SetSetting("sign_link", sf.SignLink);
                        Common.SetSetting("sign_imglink", sf.SignImageLink);
                        Common.SetSetting("sign_dellink", sf.SignDeleteLink);

                        Common.SetSetting("agree_header", sf.AgreeHeader);
                        Common.SetSetting("agree_subheader", sf.AgreeSubHeader);
                        Common.SetSetting("agree_details", sf.AgreeDetails);
                        Common.SetSetting("agree_title1", sf.AgreeTitle1);
                        Common.SetSetting("agree_title2", sf.AgreeTitle2);

                        // The logo is saved last, after all text settings.
                        Common.SaveImage("comp_logo", sf.LogoImage);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then calls the base form's
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases, sets font-based scaling and gives the form
        /// its title.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "SystemSetupForm";
        }

        private void OnExitClick(object sender, memdb.controls.ButtonClickArgs e) { Close(); }
    }

}
