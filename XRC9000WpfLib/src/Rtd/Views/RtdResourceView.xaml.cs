using System.Windows.Controls;

namespace XRC9000WpfLib.Rtd.Views
{
    /// <summary>
    /// One tile of the resource strip: a repeater slot as "peer:slot", coloured by
    /// RtdResourceBackgroundColorConverter. Its DataContext is an RtdResourceViewModel.
    /// </summary>
    public partial class RtdResourceView : UserControl
    {
        public RtdResourceView()
        {
            InitializeComponent();
        }
    }
}
