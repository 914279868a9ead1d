/*
 * Builds a debit note for one flat from its enabled FlatExpense charges dated within the period.
 * Each row carries its account name and invoice code. The note is headed with the flat and the
 * period, then opened in preview. A flat that can't be loaded shows nothing.
 */
using System;
using System.Data;
using rental.Master.DB;

namespace rental.Report
{
    /// <summary>
    /// Debit note of one flat: the charges (FlatExpense) dated in a period, under the flat, its
    /// tenant and the period.
    /// </summary>
    public class DebitNote : StandardReport
    {
        public DebitNote() : base("exp_date|日期", "acc_name|支出項目", "exp_remark|項目名稱", "exp_amount|應收金額", "inv_code|收據編號")
        {
        }

        public static void PrintReportByFlat(long pFlatAutoID, DateTime pStartDate, DateTime pEndDate, string pTitle)
        {
            DataRow _Flat = LoadFlat(pFlatAutoID);
            if (_Flat == null) return;
            DebitNote _Report = new DebitNote();
            // The amount is net of exp_deduct. The end date plus one day, compared with <, keeps
            // the last day inclusive: 1–31 Jan becomes exp_date >= 1 Jan and < 1 Feb, so a charge
            // timed late on 31 Jan still counts. Left joins keep charges with no account or
            // invoice.
            _Report.Fill(ParamQuery.Fill(@"select FlatExpense.exp_date, Account.acc_name, FlatExpense.exp_remark, FlatExpense.exp_amount - FlatExpense.exp_deduct as exp_amount, Invoice.inv_code
                                                from [FlatExpense]
                                                left join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id
                                                left join [Invoice] on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                                where exp_flat_auto_id = @0 and exp_enabled = 1 and exp_date >= @1 and exp_date < @2
                                                order by exp_date", pFlatAutoID, pStartDate.Date, pEndDate.Date.AddDays(1)));
            _Report.SetFlatHeading(_Flat, FormatDate(pStartDate) + " - " + FormatDate(pEndDate));
            _Report.SetTitle(pTitle);
            ReportViewer.Show(_Report, true);
        }
    }
}
