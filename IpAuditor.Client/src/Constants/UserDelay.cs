/*
 * Time a notification stays shown, in milliseconds: 5 * 1000 gives 5000, five seconds.
 */
namespace IpAuditor.Client.Constants
{
    public static class UserDelay
    {
        public const int MillisecondsToDisplayNotification = 5 * 1000;
    }
}
