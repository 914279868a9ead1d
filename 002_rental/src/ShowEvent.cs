/*
 * Shows one pinned DevExpress desktop alert for each unfinished event whose start date falls
 * within a date range, attached to a host form. ShowEventForm builds a small placeholder window or
 * reuses the caller's form. It lets CheckEvent query the events and show the alerts, then captions
 * the form with the range and the event count. Each shown alert raises EventCount and each closed
 * one lowers it; at zero the host form is closed. With no matching events, null is returned so the
 * caller can skip showing anything.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using rental.Master;

using DevExpress.XtraBars.Alerter;

namespace rental
{
    public class ShowEvent
    {
        /// <summary>
        /// Number of alerts still open: it is raised when an alert is shown and lowered in the
        /// alert's FormClosing handler.
        /// </summary>
        public int EventCount = 0;
        /// <summary>
        /// Uses today's server date for both ends, so events starting at any time today are
        /// included.
        /// </summary>
        public static Form ShowEventFormToday(Form pParentForm = null, bool pAdjustCaption = true)
        {
            DateTime _Date = Common.DBController.GetSystemDateTime().Date;
            return ShowEventForm(_Date, _Date, pParentForm, pAdjustCaption);
        }

        public static Form ShowEventForm(DateTime pStartDate, DateTime pEndDate, Form pParentForm = null, bool pAdjustCaption = true)
        {
            Form _Form;
            // With no parent form, a fixed 400 by 100 window with a centered message label is
            // built, and it sends itself behind other windows once shown.
            if (pParentForm == null)
            {
                _Form = new Form();
                _Form.Size = new System.Drawing.Size(400, 100);
                _Form.StartPosition = FormStartPosition.CenterScreen;
                _Form.FormBorderStyle = FormBorderStyle.FixedSingle;
                _Form.MinimizeBox = false;
                _Form.MaximizeBox = false;
                _Form.ShowIcon = false;
                _Form.ShowInTaskbar = true;
                System.Windows.Forms.Label _Label = new System.Windows.Forms.Label();
                _Label.AutoSize = false;
                _Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                _Label.Text = "關閉此視窗，關閉所有事件訊息。";
                _Form.Controls.Add(_Label);
                _Label.Dock = DockStyle.Fill;
                _Form.Shown += (sender, e) =>
                {
                    _Form.SendToBack();
                };
            }
            else
            {
                _Form = pParentForm;
            }

            ShowEvent _Event = new ShowEvent();
            // CheckEvent must run before the caption is set, because the count it produces goes
            // into the caption.
            _Event.CheckEvent(_Form, pStartDate, pEndDate);
            if (pAdjustCaption)
            {
                // Equal start and end dates give a single-date caption; otherwise both dates are
                // shown. {0} is the count in either format.
                if (pStartDate == pEndDate)
                {
                    _Form.Text = String.Format("{1}，共有 {0} 個事件。", _Event.EventCount, pStartDate.ToString("yyyy/MM/dd"));
                }
                else
                {
                    _Form.Text = String.Format("{1} - {2}，共有 {0} 個事件。", _Event.EventCount, pStartDate.ToString("yyyy/MM/dd"), pEndDate.ToString("yyyy/MM/dd"));
                }
            }
            // Zero events returns null even when a parent form was passed in, so callers must
            // check for null.
            if (_Event.EventCount <= 0)
            {
                return null;
            }
            return _Form;
        }

        /// <summary>
        /// Draws pText centered in a 12-point font on a bitmap of pSize filled with pBackColor;
        /// empty text yields a plain colored square. The caller owns the returned bitmap.
        /// </summary>
        public System.Drawing.Bitmap GetBackImage(String pText, System.Drawing.Color pForeColor, System.Drawing.Color pBackColor, System.Drawing.Size pSize)
        {
            System.Drawing.Bitmap _Image = new System.Drawing.Bitmap(pSize.Width, pSize.Height);
            using (System.Drawing.Graphics _Graphics = System.Drawing.Graphics.FromImage(_Image))
            {
                _Graphics.Clear(pBackColor);
                if (!String.IsNullOrEmpty(pText))
                {
                    System.Drawing.StringFormat _Format = new System.Drawing.StringFormat();
                    _Format.Alignment = System.Drawing.StringAlignment.Center;
                    _Format.LineAlignment = System.Drawing.StringAlignment.Center;
                    _Graphics.DrawString(pText, Common.GetFont(12f, System.Drawing.FontStyle.Regular), new System.Drawing.SolidBrush(pForeColor), new System.Drawing.RectangleF(0f, 0f, pSize.Width, pSize.Height), _Format);
                }
            }
            return _Image;
        }

        /// <summary>
        /// Queries unfinished events whose start date falls from the start date through the end of
        /// the end date. It shows one alert on pForm for each event with a non-empty remark.
        /// </summary>
        public void CheckEvent(Form pForm, DateTime pStartDateTime, DateTime pEndDateTime)
        {
            System.Drawing.Font _LogFont = Common.GetFont(10f, System.Drawing.FontStyle.Regular);
            System.Drawing.Font _LogFontCap = Common.GetFont(10f, System.Drawing.FontStyle.Bold);
            #region Show Alert
            // One AlertControl serves every alert from this call, and its handlers share this
            // instance's EventCount and pForm.
            DevExpress.XtraBars.Alerter.AlertControl _AlertControl = new DevExpress.XtraBars.Alerter.AlertControl();
            _AlertControl.FormShowingEffect = DevExpress.XtraBars.Alerter.AlertFormShowingEffect.None;
            _AlertControl.AppearanceCaption.Font = _LogFontCap;
            _AlertControl.AppearanceText.Font = _LogFont;
            _AlertControl.AppearanceHotTrackedText.Font = _LogFont;

            _AlertControl.AlertClick += new AlertClickEventHandler(delegate (object sender, AlertClickEventArgs e)
            {
                // Clicking an alert closes it, which goes through the FormClosing handler below.
                e.AlertForm.Close();
            });
            _AlertControl.BeforeFormShow += new AlertFormEventHandler(delegate (object sender, AlertFormEventArgs e)
            {
                // Adds 40 pixels to each alert's height before it appears.
                e.AlertForm.Height += 40;
            });
            _AlertControl.FormLoad += new AlertFormLoadEventHandler(delegate (object sender, AlertFormLoadEventArgs e)
            {
                // Pressing the pin keeps each alert on screen until the user closes it.
                e.Buttons.PinButton.SetDown(true);
            });
            _AlertControl.FormClosing += new AlertFormClosingEventHandler(delegate (object sender, AlertFormClosingEventArgs e)
            {
                // When the last open alert closes, the host form is closed too. For the
                // placeholder window this ends the message loop of an /event run.
                EventCount--;
                if (EventCount <= 0)
                {
                    pForm.Close();
                }
            });

            #endregion

            #region Event

            string _SqlEvent = "";
            // The range is half-open on dates: it starts at midnight of the start date and stops
            // before the day after the end date. Example: start and end both on day D give
            // eve_startdate >= D and < D+1, which covers all of day D.
            _SqlEvent = String.Format(" and (eve_startdate >= '{0}' and eve_startdate < '{1}') "
                , pStartDateTime.ToString("yyyy/MM/dd")
                , pEndDateTime.AddDays(1).ToString("yyyy/MM/dd"));

            // Only events with eve_done of 0 or less are listed, newest start date first.
            // eve_type_auto_id is joined to Flat. The left joins keep an event even when its flat,
            // owner or building row is missing, and flat_code then reads as an empty string.
            string _Sql = String.Format(@"select Event.*
                                                , Flat.flat_code, flat_contract, flat_number, flat_floor, flat_block, flat_enabled, flat_contract
                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                , Building.blg_name
                                                from [Event]
                                                left join [Flat] on Flat._auto_id = Event.eve_type_auto_id
                                                left join [Owner] on Owner._auto_id = Flat.flat_own_auto_id
                                                left join [Building] on Building._auto_id = Flat.flat_blg_auto_id
                                                where Event.eve_done <= 0
                                                {0}
                                                order by eve_startdate desc, Flat.flat_code", _SqlEvent);

            DataTable _Table = Common.DBController.Fill(_Sql);
            foreach (DataRow _Row in _Table.Rows)
            {
                string _Content = _Row["eve_remark"].ToString();
                String _FlatCode = _Row["flat_code"].ToString();
                String _Type = "";
                System.Drawing.Color _Fore = System.Drawing.Color.White;
                System.Drawing.Color _Back = System.Drawing.Color.RoyalBlue;

                // Custom colors apply only when both columns are non-null. Within that, -1 keeps
                // the default white text or royal blue background for that color alone; any other
                // value is read as an ARGB integer.
                if (!_Row.IsNull("eve_forecolor") && !_Row.IsNull("eve_backcolor"))
                {
                    if (Convert.ToInt32(_Row["eve_forecolor"]) != -1)
                    {
                        _Fore = System.Drawing.Color.FromArgb(Convert.ToInt32(_Row["eve_forecolor"]));
                    }
                    if (Convert.ToInt32(_Row["eve_backcolor"]) != -1)
                    {
                        _Back = System.Drawing.Color.FromArgb(Convert.ToInt32(_Row["eve_backcolor"]));
                    }
                }

                DateTime _EventDate = Convert.ToDateTime(_Row["eve_startdate"]);

                EventType _EventType = EventType.Flat;
                // Events with an empty remark are skipped and not counted.
                if (!String.IsNullOrEmpty(_Content))
                {
                    // If eve_type does not parse as an EventType, _Type stays empty and is
                    // replaced by a space. _Type[0] below therefore always has a character to
                    // draw.
                    if (Enum.TryParse(_Row["eve_type"].ToString(), out _EventType))
                    {
                        _Type = Common.GetEventCaption(_EventType);
                    }
                    if (String.IsNullOrEmpty(_Type)) _Type = " ";

                    // Only the flat code ({1}) appears in the title. The first character of the
                    // type caption becomes the 32 by 32 icon instead.
                    string _Title = String.Format("{1}", _Type, _FlatCode);
                    // After a leading line break, the body puts the event date on its own line
                    // above the remark.
                    _Content = String.Format("\r\n{0}\r\n{1}", _EventDate.ToString("yyyy/MM/dd"), _Content);
                    DevExpress.XtraBars.Alerter.AlertInfo _Info = new AlertInfo(_Title, _Content);
                    var _Image = GetBackImage(_Type[0].ToString(), _Fore, _Back, new System.Drawing.Size(32, 32));
                    _Info.Image = _Image;
                    // The count is raised once per alert shown, and ShowEventForm uses the total
                    // for its caption.
                    EventCount++;
                    _AlertControl.Show(pForm, _Info);
                }
            }
            #endregion
        }
    }
}
