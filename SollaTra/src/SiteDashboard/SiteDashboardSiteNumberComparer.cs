using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SytaDor.Connections;
using CPFormsControlsLib.General;
            
namespace SollaTra.SiteDashboard
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    ///  List view items are sorted by their last known site number; items without
    ///  a known site number sort last and are ordered by the text of their first column.
    /// </summary>
    public class SiteDashboardSiteNumberComparer : IComparer<ListViewItem>
    {

        /// <summary>
        /// Both tags must be MelderiaNetConnection. A site number of -1 or below means unknown,
        /// while 0 counts as known. For example, 3 sorts before 7 and 7 before -1. Two unknown
        /// numbers are ordered by the text of the first column, culture-sensitively.
        /// </summary>
        public int Compare(ListViewItem lvX, ListViewItem lvY)
        { 
            //-1 lvX < lvY 0 is equal 1 lvX > lvY
            int returnVal = 0;

            MelderiaNetConnection defX = (MelderiaNetConnection)lvX.Tag;
            MelderiaNetConnection defY = (MelderiaNetConnection)lvY.Tag;

            if (defX.LastKnownSiteNum > -1)
            {
                if (defY.LastKnownSiteNum > -1)
                {
                    returnVal = defX.LastKnownSiteNum.CompareTo(defY.LastKnownSiteNum);
                }
                else
                {
                    // Push all -1 alias to the back
                    returnVal = -1;
                }
            }
            else
            {
                if (defY.LastKnownSiteNum > -1)
                {
                    // Push all -1 alias to the back
                    returnVal = 1;
                }
                else
                {
                    // If both are -1, defer to the text of the first column of either item
                    returnVal = (String.Compare(lvX.SubItems[0].Text,
                        lvY.SubItems[0].Text, StringComparison.CurrentCulture));
                }
            }
            return returnVal;
            
        }     
    }
}
