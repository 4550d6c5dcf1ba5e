/*
 * Three named font sizes, mapped to the values 12, 14 and 16.
 */
namespace XRC9000WpfLib.Rtd.Views
{
	public enum RTD_FONT_SIZES { Small = 12, Regular = 14, Large = 16 }
}
