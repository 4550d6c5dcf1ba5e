using System;
using System.Drawing;
using System.Windows.Forms;

namespace CPFormsControlsLib.General
{
    /// <summary>
    /// A list whose selection the user changes only to items the owner accepts:
    /// <list type="bullet">
    /// <item>a left click on an item raises ValidateItemSelection first, and a cancelled one is
    /// dropped; a left click below the items, which would clear the selection, is dropped;</item>
    /// <item>a right click never selects: it raises RightClickPrevented instead;</item>
    /// <item>the arrow keys do not move the selection: Up and Down raise SelectValidPrevItemVert and
    /// SelectValidNextItemVert, Left and Right raise SelectValidPrevItem and SelectValidNextItem.</item>
    /// </list>
    /// The messages are caught by a message filter, for the list and for the child controls some
    /// runtimes draw the items in.
    /// </summary>
    public class LvwPreventDeselect : ListView, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;

        public event EventHandler<RightClickPreventedArgs> RightClickPrevented;
        public event EventHandler<ValidateItemSelectionCancelArgs> ValidateItemSelection;
        public event EventHandler SelectValidPrevItem;
        public event EventHandler SelectValidNextItem;
        public event EventHandler SelectValidPrevItemVert;
        public event EventHandler SelectValidNextItemVert;

        /// <summary>
        /// A dropped left button press drops its release too, which some runtimes select on.
        /// </summary>
        private bool isLeftButtonDropped;

        /// <summary>
        /// The owner's validation may pump messages (Application.DoEvents); a release pumped then
        /// would reach the list before its press, and the list would keep the mouse. Such a
        /// release is dropped, and the click is applied here.
        /// </summary>
        private bool isValidating;
        private bool isReleasedWhileValidating;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Application.AddMessageFilter(this);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.RemoveMessageFilter(this);
            base.OnHandleDestroyed(e);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_LBUTTONDOWN && m.Msg != WM_LBUTTONUP && m.Msg != WM_LBUTTONDBLCLK && m.Msg != WM_RBUTTONDOWN && m.Msg != WM_RBUTTONUP)
            {
                return false;
            }

            Control target = Control.FromHandle(m.HWnd);
            if (target == null || (target != this && target.Parent != this))
            {
                return false;
            }

            if (m.Msg == WM_KEYDOWN)
            {
                return OnArrowKey((Keys)(m.WParam.ToInt64() & 0xFFFF));
            }

            if (m.Msg == WM_LBUTTONUP)
            {
                if (isValidating)
                {
                    isReleasedWhileValidating = true;
                    return true;
                }
                bool isDropped = isLeftButtonDropped;
                isLeftButtonDropped = false;
                return isDropped;
            }

            long lParam = m.LParam.ToInt64();
            Point point = PointToClient(target.PointToScreen(new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF))));
            ListViewItem item = GetItemAt(point.X, point.Y);

            if (m.Msg == WM_RBUTTONDOWN)
            {
                EventHandler<RightClickPreventedArgs> handler = RightClickPrevented;
                if (handler != null)
                {
                    handler(this, new RightClickPreventedArgs(item, point.X, point.Y));
                }
                return true;
            }

            if (m.Msg == WM_RBUTTONUP)
            {
                return true;
            }

            if (item == null)
            {
                isLeftButtonDropped = SelectedItems.Count > 0 && point.Y >= ItemsTop();
                return isLeftButtonDropped;
            }

            ValidateItemSelectionCancelArgs args = new ValidateItemSelectionCancelArgs(item);
            EventHandler<ValidateItemSelectionCancelArgs> validate = ValidateItemSelection;
            if (validate != null)
            {
                isValidating = true;
                isReleasedWhileValidating = false;
                try
                {
                    validate(this, args);
                }
                finally
                {
                    isValidating = false;
                }
            }
            if (isReleasedWhileValidating)
            {
                isReleasedWhileValidating = false;
                if (!args.Cancel)
                {
                    item.Selected = true;
                }
                return true;
            }
            isLeftButtonDropped = args.Cancel;
            return args.Cancel;
        }

        private bool OnArrowKey(Keys key)
        {
            EventHandler handler;

            switch (key)
            {
                case Keys.Up:
                    handler = SelectValidPrevItemVert;
                    break;
                case Keys.Down:
                    handler = SelectValidNextItemVert;
                    break;
                case Keys.Left:
                    handler = SelectValidPrevItem;
                    break;
                case Keys.Right:
                    handler = SelectValidNextItem;
                    break;
                default:
                    return false;
            }

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>
        /// Where the items start: below the column headers in Details view.
        /// </summary>
        private int ItemsTop()
        {
            return View == View.Details && TopItem != null ? TopItem.Bounds.Top : 0;
        }
    }
}
