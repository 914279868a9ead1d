// Stand-in for DevExpress (DevExpress.XtraBars.Alerter): small top-most alert windows stacked
// at the bottom right of the screen. Written from the program's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>
    /// Alert windows are plain top-most WinForms forms built by AlertFormCore and placed and timed
    /// by AlertControl.Show, which stacks each new one above the alerts still open on the primary
    /// screen.
    /// </summary>
    public enum AlertFormShowingEffect
    {
        FadeIn,
        None
    }

    public class AlertInfo
    {
        public AlertInfo(string pCaption, string pText)
        {
            Caption = pCaption;
            Text = pText;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>A toggle button of an alert window; the pin keeps the window open while it is down.</summary>
    public class AlertButton
    {
        internal event EventHandler DownChanged;

        public bool Down { get; private set; }

        public void SetDown(bool pDown)
        {
            Down = pDown;
            DownChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AlertButtons
    {
        public AlertButton PinButton { get; } = new AlertButton();
    }

    /// <summary>One alert window: image, caption, text, a pin and a close button.</summary>
    public class AlertFormCore : Form
    {
        private readonly Button _Pin = new Button();

        internal AlertFormCore(AlertControl pControl, AlertInfo pInfo)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            Size = new Size(280, 90);

            PictureBox _Picture = new PictureBox();
            _Picture.Image = pInfo.Image;
            _Picture.SizeMode = PictureBoxSizeMode.CenterImage;
            _Picture.Dock = DockStyle.Left;
            _Picture.Width = 44;

            Label _Text = new Label();
            _Text.Text = pInfo.Text;
            _Text.Font = pControl.AppearanceText.Font;
            _Text.Dock = DockStyle.Fill;
            _Text.MouseEnter += (sender, e) => _Text.Font = pControl.AppearanceHotTrackedText.Font;
            _Text.MouseLeave += (sender, e) => _Text.Font = pControl.AppearanceText.Font;

            Label _Caption = new Label();
            _Caption.Text = pInfo.Caption;
            _Caption.Font = pControl.AppearanceCaption.Font;
            _Caption.Dock = DockStyle.Fill;
            _Caption.TextAlign = ContentAlignment.MiddleLeft;

            Button _Close = new Button();
            _Close.Text = "×";
            _Close.FlatStyle = FlatStyle.Flat;
            _Close.Size = new Size(24, 24);
            _Close.Dock = DockStyle.Right;
            _Close.Click += (sender, e) => Close();

            _Pin.FlatStyle = FlatStyle.Flat;
            _Pin.Size = new Size(24, 24);
            _Pin.Dock = DockStyle.Right;
            _Pin.Click += (sender, e) => Buttons.PinButton.SetDown(!Buttons.PinButton.Down);
            Buttons.PinButton.DownChanged += (sender, e) => ShowPin();
            ShowPin();

            Panel _Top = new Panel();
            _Top.Dock = DockStyle.Top;
            _Top.Height = 24;
            _Top.Controls.Add(_Caption);
            _Top.Controls.Add(_Pin);
            _Top.Controls.Add(_Close);

            Controls.Add(_Text);
            Controls.Add(_Top);
            Controls.Add(_Picture);

            EventHandler _Click = (sender, e) => pControl.RaiseAlertClick(this);
            _Text.Click += _Click;
            _Picture.Click += _Click;
            _Caption.Click += _Click;
        }

        public AlertButtons Buttons { get; } = new AlertButtons();

        private void ShowPin()
        {
            _Pin.Text = Buttons.PinButton.Down ? "●" : "○";
        }
    }

    public class AlertClickEventArgs : EventArgs
    {
        internal AlertClickEventArgs(AlertFormCore pForm)
        {
            AlertForm = pForm;
        }

        public AlertFormCore AlertForm { get; }
    }

    public class AlertFormEventArgs : EventArgs
    {
        internal AlertFormEventArgs(AlertFormCore pForm)
        {
            AlertForm = pForm;
        }

        public AlertFormCore AlertForm { get; }
    }

    public class AlertFormLoadEventArgs : EventArgs
    {
        internal AlertFormLoadEventArgs(AlertFormCore pForm)
        {
            AlertForm = pForm;
        }

        public AlertFormCore AlertForm { get; }

        public AlertButtons Buttons
        {
            get { return AlertForm.Buttons; }
        }
    }

    public class AlertFormClosingEventArgs : EventArgs
    {
        internal AlertFormClosingEventArgs(AlertFormCore pForm)
        {
            AlertForm = pForm;
        }

        public AlertFormCore AlertForm { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);
    public delegate void AlertFormEventHandler(object sender, AlertFormEventArgs e);
    public delegate void AlertFormLoadEventHandler(object sender, AlertFormLoadEventArgs e);
    public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);

    /// <summary>
    /// Shows one alert window per Show call. Alerts for an owner that is not on screen yet wait
    /// until it is shown; alerts close with their owner. An alert that is not pinned closes by
    /// itself after AutoFormDelay milliseconds. FormClosing is raised once for every alert window.
    /// </summary>
    public class AlertControl : Component
    {
        private readonly List<AlertFormCore> _Open = new List<AlertFormCore>();

        public AlertControl()
        {
        }

        public AlertControl(IContainer pContainer)
        {
            pContainer.Add(this);
        }

        /// <summary>
        /// The stub never reads this value, so every alert simply appears, unlike DevExpress, which
        /// plays the chosen effect, such as a fade-in.
        /// </summary>
        public AlertFormShowingEffect FormShowingEffect { get; set; }
        public int AutoFormDelay { get; set; } = 7000;
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHotTrackedText { get; } = new AppearanceObject();

        public event AlertClickEventHandler AlertClick;
        public event AlertFormEventHandler BeforeFormShow;
        public event AlertFormLoadEventHandler FormLoad;
        public event AlertFormClosingEventHandler FormClosing;

        internal void RaiseAlertClick(AlertFormCore pForm)
        {
            AlertClick?.Invoke(this, new AlertClickEventArgs(pForm));
        }

        public void Show(Form pOwner, AlertInfo pInfo)
        {
            if (pOwner != null && !pOwner.Visible)
            {
                EventHandler _Shown = null;
                _Shown = (sender, e) =>
                {
                    pOwner.Shown -= _Shown;
                    Show(pOwner, pInfo);
                };
                pOwner.Shown += _Shown;
                return;
            }

            AlertFormCore _Form = new AlertFormCore(this, pInfo);
            BeforeFormShow?.Invoke(this, new AlertFormEventArgs(_Form));
            Rectangle _Area = Screen.PrimaryScreen.WorkingArea;
            int _Bottom = _Area.Bottom;
            foreach (AlertFormCore _Other in _Open)
                _Bottom = Math.Min(_Bottom, _Other.Top);
            _Form.Location = new Point(_Area.Right - _Form.Width - 4, Math.Max(_Area.Top, _Bottom - _Form.Height - 4));

            Timer _Timer = new Timer();
            _Timer.Interval = Math.Max(1, AutoFormDelay);
            _Timer.Tick += (sender, e) =>
            {
                if (!_Form.Buttons.PinButton.Down)
                    _Form.Close();
            };
            _Form.Load += (sender, e) =>
            {
                FormLoad?.Invoke(this, new AlertFormLoadEventArgs(_Form));
                _Timer.Start();
            };
            FormClosedEventHandler _OwnerClosed = (sender, e) => _Form.Close();
            if (pOwner != null)
                pOwner.FormClosed += _OwnerClosed;
            _Form.FormClosed += (sender, e) =>
            {
                _Timer.Dispose();
                if (pOwner != null)
                    pOwner.FormClosed -= _OwnerClosed;
                if (_Open.Remove(_Form))
                    FormClosing?.Invoke(this, new AlertFormClosingEventArgs(_Form));
            };
            _Open.Add(_Form);
            _Form.Show();
        }
    }
}
