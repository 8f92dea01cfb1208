/*
 * Two application modes, Beginner and Expert, as plain enum values.
 */
namespace IpAuditor.Client.Types
{
    public enum ApplicationMode
    {
        Beginner,

        Expert
    }
}
