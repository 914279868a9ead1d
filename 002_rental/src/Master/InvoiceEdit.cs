/*
 * Part of an invoice editor control. It saves the edited invoice and holds static button handlers
 * that open an invoice listing window and print a receipt. SaveData reads the editor's controls
 * into one parameterised INSERT or UPDATE. It then saves the invoice's expense, payment and
 * commission records under the resulting invoice id. OnShowListingType places a search panel and a
 * grid inside a modal EditForm, and a shared reload closure rebuilds the SQL from the panel's
 * filters after each search, add, edit or delete. OnPrintReceipt prints a receipt for the row
 * selected in the grid that the button event supplies.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using memdb.controls;
using Newtonsoft.Json;
using rental.General;
using IxraFen.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace rental.Master
{
	public partial class InvoiceEdit : UserControl
	{
		/// <summary>
		/// Returns whether the invoice statement succeeded. On success pNewAutoID receives the
		/// invoice id; on failure it is left untouched and no child records are saved. A null
		/// CurrentDataRow means a new invoice.
		/// </summary>
		public bool SaveData(ref long pNewAutoID)
		{
			// -1 marks a new invoice and selects the INSERT path; a loaded row supplies its
			// _auto_id instead.
			long _AutoID = -1;
			bool _Result = false;
			string _SQL = "";
			if (CurrentDataRow != null)
				_AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
			if (_AutoID == -1)
			{
				_SQL = @"INSERT INTO [Invoice]
                               ([inv_code]
                               ,[inv_date]
                               ,[inv_barcode]
                               ,[inv_flat_auto_id]
                               ,[inv_cus_auto_id]
                               ,[inv_grp_auto_id]
                               ,[inv_paydate]
                               ,[inv_payamount]
                               ,[inv_method_auto_id]
                               ,[inv_ref]
                               ,[inv_bankcode]
                               ,[inv_backnumber]
                               ,[inv_remark]
                               ,[inv_enabled]
                               ,[inv_usr_auto_id]
                               ,[inv_timestamp]
                                ,[inv_bank_auto_id])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9
                               ,@10
                               ,@11
                               ,@12
                               ,@13
                               ,@14
                               ,@15
                               ,@16
                                ,@17)";
				// A fresh invoice code is generated for the group only on insert, so an update
				// keeps whatever code the text box already shows.
				aCode.Text = Common.GetInvoiceCode(GroupAutoID, false, false);
			}
			else
			{
				_SQL = @"UPDATE [Invoice]
                           SET [inv_code] = @1
                              ,[inv_date] = @2
                              ,[inv_barcode] = @3
                              ,[inv_flat_auto_id] = @4
                              ,[inv_cus_auto_id] = @5
                              ,[inv_grp_auto_id] = @6
                              ,[inv_paydate] = @7
                              ,[inv_payamount] = @8
                              ,[inv_method_auto_id] = @9
                              ,[inv_ref] = @10
                              ,[inv_bankcode] = @11
                              ,[inv_backnumber] = @12
                              ,[inv_remark] = @13
                              ,[inv_enabled] = @14
                              ,[inv_usr_auto_id] = @15
                              ,[inv_timestamp] = @16
                                ,[inv_bank_auto_id] = @17
                            WHERE _auto_id = @0";
			}
			// One server time read feeds both inv_date (its date part) and inv_timestamp (the full
			// value), so the two always agree.
			DateTime _Now = Common.DBController.GetSystemDateTime();
			// The third argument is true exactly on the insert path, which is also the only path
			// that later reads ResultAutoID.
			CommandInfo _CommandInfo = new CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, _AutoID == -1);
			// @0 is bound on both paths, but only the UPDATE text refers to it, in its WHERE
			// clause.
			_CommandInfo.AddParameter("@0", DbType.Int64, _AutoID);
			_CommandInfo.AddParameter("@1", DbType.String, aCode.Text);
			_CommandInfo.AddParameter("@2", DbType.DateTime, _Now.Date);
			_CommandInfo.AddParameter("@3", DbType.String, aBarCode.Text);
			_CommandInfo.AddParameter("@4", DbType.Int64, FlatAutoID);
			_CommandInfo.AddParameter("@5", DbType.Int64, CustomerAutoID);
			_CommandInfo.AddParameter("@6", DbType.Int64, GroupAutoID);
			_CommandInfo.AddParameter("@7", DbType.DateTime, aPaidDate.Value);
			_CommandInfo.AddParameter("@8", DbType.Decimal, aPaidAmount.GetValue());
			// -1 is passed to GetComboID as the fallback for the payment method, and @17 does the
			// same for the bank.
			_CommandInfo.AddParameter("@9", DbType.Int64, Common.GetComboID(aMethod, -1));
			_CommandInfo.AddParameter("@10", DbType.String, aCheque.Text);
			_CommandInfo.AddParameter("@11", DbType.String, aBankPrefix.Text);
			_CommandInfo.AddParameter("@12", DbType.String, aBankCode.Text);
			_CommandInfo.AddParameter("@13", DbType.String, aRemark.Text);
			// Every save writes inv_enabled as 1 and stamps the current login user's ID.
			_CommandInfo.AddParameter("@14", DbType.Int32, 1);
			_CommandInfo.AddParameter("@15", DbType.Int32, Common.LoginUser.ID);
			_CommandInfo.AddParameter("@16", DbType.DateTime, _Now);
			_CommandInfo.AddParameter("@17", DbType.Int64, Common.GetComboID(aBank, -1));

			_Result = Common.DBController.Execute(_CommandInfo);

			// Expense, payment and commission records are saved in that order under the invoice
			// id. Their outcome does not change the returned value, which reflects only the
			// invoice statement.
			if(_Result)
			{
				if (_AutoID == -1)
				{
					// The new identity comes from the command after execution, because an insert
					// has no id beforehand.
					pNewAutoID = _CommandInfo.ResultAutoID;
					SaveExpense(pNewAutoID);
					SavePayment(pNewAutoID);
					SaveCommission(pNewAutoID);
				}
				else
				{
					pNewAutoID = _AutoID;
					SaveExpense(_AutoID);
					SavePayment(_AutoID);
					SaveCommission(_AutoID);
				}
			}
			return _Result;
		}

		/// <summary>
		/// Opens the listing with no floor plan (-1) and an empty full key.
		/// </summary>
		public static void OnShowListing(object sender,ButtonClickArgs e, EventType pType)
		{
			OnShowListingType(sender, e, pType, -1, "");
		}
		
		/// <summary>
		/// Shows a modal list of invoices for the given event type, with search, add, edit, delete
		/// and print buttons. The call blocks until the window closes.
		/// </summary>
		public static void OnShowListingType(object sender, ButtonClickArgs e, EventType pType, long pFloorPlanAutoID, string pFullKey)
		{
			// _Args supplies the window title and the group and flat ids used when a row is
			// double-clicked.
			InvoiceArgs _Args = e.Args as InvoiceArgs;
			// Permission keys are this prefix plus -add, -edit, -delete or -print.
			string _ParentKey = "invoice";
			//date selector		
			InvoiceSearchPanel _Search = new InvoiceSearchPanel();
			_Search.HideFlatGroup();
			_Search.AddAllDate();
			if (pType == EventType.Car)
				_Search.ShowCarGroup();
			_Search.ShowCustomerGroup(false);
			//listing form
			GridControl _Grid = new GridControl();
			GridView _GridView = new GridView();
			_Grid.MainView = _GridView;
			Common.InitGridControl(_Grid, Common.GetFont(12, FontStyle.Regular), false, false, false, true, false, false, true);
			// Rebuilds the WHERE clause from the current panel values on every call and rebinds
			// the grid to a new DataView, so it shows changes made since the last load.
			Action _Reload = () =>
			{
				string _TimeStampWhere = "";
				List<string> _Query = new List<string>();
				if (pType == EventType.Flat)
				{
					// Each non-empty text filter becomes a substring LIKE match after
					// Common.ReplaceSqlQuote processes the text. These filters are added only for
					// the Flat type.
					if (!String.IsNullOrEmpty(_Search.InvoiceCode))
						_Query.Add(
							String.Format(" inv_code like '%{0}%' ",
							Common.ReplaceSqlQuote(_Search.InvoiceCode)));
					if (!String.IsNullOrEmpty(_Search.CustomerCode))
						_Query.Add(
							String.Format(" cus_code like '%{0}%' ",
							Common.ReplaceSqlQuote(_Search.CustomerCode)));
					if (!String.IsNullOrEmpty(_Search.CustomerName))
						_Query.Add(
							String.Format(" cus_name like '%{0}%' ",
							Common.ReplaceSqlQuote(_Search.CustomerName)));
					if (!String.IsNullOrEmpty(_Search.CustomerTel))
						_Query.Add(
							String.Format(" cus_tel like '%{0}%' ",
							Common.ReplaceSqlQuote(_Search.CustomerTel)));
					if (!String.IsNullOrEmpty(_Search.CustomerEmail))
						_Query.Add(
							String.Format(" cus_email like '%{0}%' ",
							Common.ReplaceSqlQuote(_Search.CustomerEmail)));
				}
				else if (pType == EventType.Car)
				{
				}

				
				DateTime _Start;
				DateTime _End;
				bool _AllYear = false;
				// Year -1 sets _AllYear, which leaves out the date condition entirely unless a
				// date range is in use.
				if (_Search.Year == -1)
				{
					_AllYear = true;
					_Start = new DateTime(DateTime.Today.Year, 1, 1);
					_End = new DateTime(DateTime.Today.Year, 12, 31);
				}
				else if (_Search.Month == -1)
				{
					_Start = new DateTime(_Search.Year, 1, 1);
					_End = new DateTime(_Search.Year, 12, 31);
				}
				else
				{
					// For a chosen month the end is that month's last day; month 2 of a leap year
					// gives 1 Feb to 29 Feb.
					_Start = new DateTime(_Search.Year, _Search.Month, 1);
					_End = _Start.AddMonths(1).AddDays(-1);
				}

				// An explicit date range overrides both year and month, and it always adds a date
				// condition.
				if (_Search.IsUseDateRange)
				{
					_AllYear = false;
					_Start = _Search.DateRange.StartDate.Date;
					_End = _Search.DateRange.EndDate.Date;

				}

                if (!_AllYear)
                {
                    // The upper bound is the day after _End, compared with a strict less-than, so
                    // pay dates carrying a time on the last day still match. For 1 Feb to 29 Feb
                    // the condition is >= 1 Feb and < 1 Mar.
                    _Query.Add(
                        String.Format(" inv_paydate >= '{0}' and inv_paydate < '{1}'",
                        _Start.ToString("yyyy/MM/dd"),
                        _End.AddDays(1).ToString("yyyy/MM/dd")
                            ));
                }
                // Conditions are joined with "and" and the whole clause is prefixed with "and",
                // which fits after the fixed "where 1=1".
                if (_Query.Count > 0)
                {
                    _TimeStampWhere = " and " + String.Join(" and ", _Query.ToArray());
                }

                // Left joins keep invoices that lack a customer, user or method listing, and
                // lst_amount becomes 0 when no listing matches. Rows are ordered by newest pay
                // date, then by code descending.
                string _SQL = String.Format(@"select Invoice.*, Customer.cus_name, Customer.cus_tel, Customer.cus_email, Customer.cus_barcode, Customer.cus_code
                                                                , [User].usr_name
                                                                , [Listings].lst_name, isnull([Listings].lst_amount,0) as lst_amount
                                                                from Invoice
                                                                left join Customer on Customer._auto_id = Invoice.inv_cus_auto_id
                                                                left join [User] on [User]._auto_id = inv_usr_auto_id
                                                                left join [Listings] on [Listings]._auto_id = Invoice.inv_method_auto_id
                                                                where 1=1
                                                                {0}
                                                                order by inv_paydate desc, inv_code desc", _TimeStampWhere);
				DataTable _Table = Common.DBController.Fill(_SQL);
				_Grid.DataSource = new DataView(_Table);
			};

			// The search event and this immediate call share the same closure, so the grid is
			// filled before the columns are added.
			_Search.OnSearch += (sender2, e2) => _Reload();
			_Reload();

			// Columns are added between BeginDataUpdate and EndDataUpdate, and the customer
			// columns appear only for the Flat type.
			_GridView.BeginDataUpdate();
			Common.AddNewColumn(_GridView, "收據編號", "inv_code",
				120, FormatType.None, "", HorzAlignment.Near, false, false, false);
			Common.AddNewColumn(_GridView, "繳款日期", "inv_paydate",
				120, FormatType.DateTime, Common.DateFormat, HorzAlignment.Center, false, false, false);
			Common.AddNewColumn(_GridView, "支付金額", "inv_payamount",
				100, FormatType.Numeric, Common.PriceFormat, HorzAlignment.Far, false, false, false);
			if (pType == EventType.Flat)
			{

				Common.AddNewColumn(_GridView, "會員編號", "cus_code",
					120, FormatType.None, "", HorzAlignment.Near, false, false, false);
				Common.AddNewColumn(_GridView, "會員名稱", "cus_name",
					120, FormatType.None, "", HorzAlignment.Near, false, false, false);
				Common.AddNewColumn(_GridView, "會員電話", "cus_tel",
					120, FormatType.None, "", HorzAlignment.Near, false, false, false);
				Common.AddNewColumn(_GridView, "會員電郵", "cus_email",
					120, FormatType.None, "", HorzAlignment.Near, false, false, false);
			}
			else if (pType == EventType.Car)
			{

			}
			_GridView.EndDataUpdate();
			// A double-click needs the edit permission and a focused row, and the grid reloads
			// only when ShowEditForm returns true.
			_GridView.DoubleClick += (sender2, e2) =>
			{
				if (!Common.CheckUserKey(_ParentKey + "-edit"))
					return;
				if (_GridView.GetFocusedDataRow() != null)
				{
					if (ShowEditForm(_GridView.GetFocusedDataRow(), _Args.GroupID, _Args.FlatID, pType))
					{
						_Reload();
					}
				}
			};

			// The using block disposes the form once ShowDialog returns.
			using (EditForm _ListForm = new EditForm())
			{
				_ListForm.ButtonPanelDockStyle = DockStyle.Top;
				_ListForm.Width = 1000;
				_ListForm.Height = 600;
				// The caption is the InvoiceArgs title, else the clicked button's caption.
				_ListForm.Text = string.IsNullOrEmpty(_Args.Title) ? ((button)sender).Caption : _Args.Title;
				// The add, edit and delete buttons each reload the grid after their handler
				// returns, whatever the handler did. Each button is passed the result of its own
				// permission check.
				_ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) => { OnAdd(sender2, e2, pType); _Reload(); }, _Args
					, Common.CheckUserKey(_ParentKey + "-add"), "");
				_ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) => { OnEdit(sender2, e2, pType); _Reload(); }, _Args
					, Common.CheckUserKey(_ParentKey + "-edit"), "");
				_ListForm.AddButton("刪除", "delete", Keys.F4, true, (sender2, e2) => { OnDelete(sender2, e2); _Reload(); }, _Args
					, Common.CheckUserKey(_ParentKey + "-delete"), "");
				// Both print buttons use the focused row's _auto_id and do nothing when no row is
				// focused. They share the print permission.
				_ListForm.AddButton("列印", "print", Keys.F11, true, (sender2, e2) => 
						{
							if (_GridView.GetFocusedDataRow() != null)
							{
								long _InvoiceAutoID = Convert.ToInt64(_GridView.GetFocusedDataRow()["_auto_id"]);
								Report.Membership.InvoiceReport.ShowReportMembershipInvoice(_InvoiceAutoID);
							}
						}, _Args
					, Common.CheckUserKey(_ParentKey + "-print"), "");
				_ListForm.AddButton("PT 合約", "print", Keys.None, true, (sender2, e2) => 
						{
							if (_GridView.GetFocusedDataRow() != null)
							{
								long _InvoiceAutoID = Convert.ToInt64(_GridView.GetFocusedDataRow()["_auto_id"]);
								Report.Membership.ContactPT.ShowReport(_InvoiceAutoID);
							}
						}, _Args
					, Common.CheckUserKey(_ParentKey + "-print"), "");
				_ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
				_ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => _ListForm.Close(), null, true, "");

				// The label, buttons, grid and search panel are all placed before ShowDialog,
				// since the dialog blocks until it is closed.
				_ListForm.AddLabel(_ListForm.Text, false);
				_ListForm.RefreshButton();
				_ListForm.AddContent(_Grid, false);
				_ListForm.AddSearch(_Search);
				_ListForm.ShowDialog();
			}

		}

		/// <summary>
		/// Prints the receipt for the selected row after an OK/Cancel confirmation. It does nothing
		/// if the event content is not a grid or no row is selected.
		/// </summary>
		public static void OnPrintReceipt(object sender, ButtonClickArgs e)
		{
			InvoiceArgs _Args = e.Args as InvoiceArgs;
			grid _Grid = e.ContentControl as grid;
			if (_Grid != null)
			{
				DataRow _Current = _Grid.GetDataRow();
				if (_Current != null)
				{
					long _ID = Convert.ToInt64(_Current["_auto_id"]);
					if (Common.ShowMessage("是否列印收據？", IxraFen.General.Message.MessageType.OKCancel)
						== DialogResult.OK)
					{
						Report.Receipt.PrintReport(_ID, "收據", "", null, true);
					}
				}
			}
			
		}
	}
}
