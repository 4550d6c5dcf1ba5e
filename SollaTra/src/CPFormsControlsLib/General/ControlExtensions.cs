/*
 * Turns double buffering on or off for any control by setting, through reflection, the
 * DoubleBuffered property that Control keeps protected.
 */
using System.Reflection;
using System.Windows.Forms;

namespace CPFormsControlsLib.General
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Sets the control's protected DoubleBuffered property.
        /// </summary>
        public static void SetDoubleBuffering(this Control control, bool isEnabled)
        {
            PropertyInfo property = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            property.SetValue(control, isEnabled, null);
        }
    }
}
