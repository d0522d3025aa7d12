using System.Globalization;
using System.Windows.Forms;

namespace NorraDex.Controls
{
    /// <summary>
    /// A text box that takes a number: digits, one decimal point, a leading minus and control
    /// keys, and a space only when AllowSpace is set.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public bool AllowSpace { get; set; }

        /// <summary>
        /// The number in the text. Text that is no number yet, such as "", "-" or ".", reads as 0.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                double value;
                double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
                return value;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // The text as it would be without the selection that the key replaces.
            string rest = Text.Remove(SelectionStart, SelectionLength);
            string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool allowed = char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)
                || (e.KeyChar == ' ' && AllowSpace)
                || (decimalSeparator.IndexOf(e.KeyChar) >= 0 && !rest.Contains(decimalSeparator))
                || (e.KeyChar == '-' && SelectionStart == 0 && !rest.Contains("-"));
            e.Handled = !allowed;
        }
    }
}
