/*
 * The four states a bucket can be in, starting from Unset.
 */
namespace XRC9000WpfLib.Rtd.ViewModels
{
	public enum BucketStateEnum { Unset, Pending, Active, History }
}
