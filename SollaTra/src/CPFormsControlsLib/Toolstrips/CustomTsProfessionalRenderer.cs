using System.Windows.Forms;

namespace CPFormsControlsLib.Toolstrips
{
    /// <summary>
    /// The renderer of the main window's menu strips.
    /// </summary>
    public class CustomTsProfessionalRenderer : ToolStripProfessionalRenderer
    {
        public CustomTsProfessionalRenderer()
        {
        }
    }
}
