/*
 * Lets an object's paused state be read and set.
 */
namespace XRC9000WpfLib.Util
{
	public interface IPauseable
	{
		bool IsPaused { get; set; }
	}
}
