/*
 * Wraps a value so that a null can show default text.
 */
namespace XRC9000WpfLib.Rtd.Filters
{
	public interface IRtdNullWrapper
	{
		bool	IsNull			{ get; }
		string	DefaultNullText { get; }
		object	Value			{ get; }

		string	ToString();
	}
}
