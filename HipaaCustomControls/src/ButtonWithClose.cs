using System;
using System.Drawing;
using System.Windows.Forms;

namespace HipaaCustomControls
{
    /// <summary>
    /// A button with a small close button in its right corner. The close button shows while
    /// EnableClose is on, and its Click is passed on as CloseClick with the close button as sender.
    /// </summary>
    public class ButtonWithClose : Button
    {
        private readonly Button _btnClose;

        public event EventHandler CloseClick;

        public bool EnableClose
        {
            get { return _btnClose.Visible; }
            set { _btnClose.Visible = value; }
        }

        public ButtonWithClose()
        {
            _btnClose = new Button
            {
                Text = "x",
                Size = new Size(16, 16),
                FlatStyle = FlatStyle.Flat,
                Font = new Font(FontFamily.GenericSansSerif, 6F),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Visible = false,
                TabStop = false
            };
            _btnClose.FlatAppearance.BorderSize = 0;
            _btnClose.Click += (sender, e) => CloseClick?.Invoke(sender, e);
            Controls.Add(_btnClose);
            PlaceCloseButton();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceCloseButton();
        }

        private void PlaceCloseButton()
        {
            _btnClose.Location = new Point(Width - _btnClose.Width - 2, 2);
        }
    }
}
