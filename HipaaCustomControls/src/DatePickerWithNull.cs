using System;
using System.Windows.Forms;

namespace HipaaCustomControls
{
    /// <summary>
    /// A date box that can stay empty: an empty Text means no date, and a date picked from the
    /// calendar fills it in the short date format.
    /// </summary>
    public class DatePickerWithNull : UserControl
    {
        private readonly TextBox _txtDate;
        private readonly DateTimePicker _picker;

        public DatePickerWithNull()
        {
            _txtDate = new TextBox { Dock = DockStyle.Fill };
            _picker = new DateTimePicker { Dock = DockStyle.Right, Width = 18, Format = DateTimePickerFormat.Short };
            _picker.ValueChanged += (sender, e) => _txtDate.Text = _picker.Value.ToShortDateString();
            _txtDate.TextChanged += (sender, e) => OnTextChanged(e);
            Controls.Add(_txtDate);
            Controls.Add(_picker);
            Height = _txtDate.Height;
        }

        public override string Text
        {
            get { return _txtDate.Text; }
            set { _txtDate.Text = value; }
        }

        /// <summary>
        /// Null while the box is empty or holds no valid date.
        /// </summary>
        public DateTime? Value
        {
            get { return DateTime.TryParse(_txtDate.Text, out var date) ? date : (DateTime?)null; }
            set { _txtDate.Text = value.HasValue ? value.Value.ToShortDateString() : ""; }
        }
    }
}
