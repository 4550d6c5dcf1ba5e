using System.ComponentModel;
using System.Windows.Forms;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// An item about to be selected by a click; Cancel keeps the selection as it is.
    /// </summary>
    public class ValidateItemSelectionCancelArgs : CancelEventArgs
    {
        public ValidateItemSelectionCancelArgs(ListViewItem clickedItem)
        {
            ClickedItem = clickedItem;
        }

        public ListViewItem ClickedItem { get; private set; }
    }
}
