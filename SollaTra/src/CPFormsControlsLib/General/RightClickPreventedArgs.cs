using System;
using System.Windows.Forms;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// A right click the list kept from changing its selection: the item under it (null for none)
    /// and the point, in the list's client coordinates.
    /// </summary>
    public class RightClickPreventedArgs : EventArgs
    {
        public RightClickPreventedArgs(ListViewItem clickedItem, int x, int y)
        {
            ClickedItem = clickedItem;
            X = x;
            Y = y;
        }

        public ListViewItem ClickedItem { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
    }
}
