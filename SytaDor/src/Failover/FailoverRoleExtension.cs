/*
 * Turns a failover role into display text by looking up "@FailoverRoleExtension_" followed by the
 * enum's name.
 */
namespace SytaDor.Failover
{
    public static class FailoverRoleExtension
    {
        public static string Description(this FailoverRole failoverRole)
        {
            return Translator.Lang.GetString("@FailoverRoleExtension_" + failoverRole);
        }
    }
}
