/*
 * Outcome codes for update and license calls; the license windows switch on them.
 */
namespace IpAuditor.Client.Types
{
    public enum UpdateStatus
    {
        Success,

        NotAvailable,

        Cancelled,

        Failed,

        Skip,

        Applied,

        NewVersionRejected,

        Error
    }
}
