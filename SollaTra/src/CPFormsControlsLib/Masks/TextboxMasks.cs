using System.Windows.Forms;

namespace CPFormsControlsLib.Masks
{
    public static class TextboxMasks
    {
        /// <summary>
        /// A KeyDown filter for address boxes: lets through digits, dots, editing and moving keys
        /// and Ctrl shortcuts (copy, paste); any other key is suppressed.
        /// </summary>
        public static void IpMask(TextBox textBox, KeyEventArgs e)
        {
            bool isDigit = !e.Shift && ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9));

            switch (e.KeyCode)
            {
                case Keys.OemPeriod:
                case Keys.Decimal:
                case Keys.Back:
                case Keys.Delete:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Tab:
                    return;
            }

            if (!isDigit && !e.Control)
            {
                e.SuppressKeyPress = true;
            }
        }
    }
}
