/*
 * Seven report grid context actions, from Recheck through ClearTags, in declared order.
 */
namespace IpAuditor.Client.Types
{
    public enum ReportGridContextAction
    {
        Recheck,
        DisplayReport,
        Compare,
        Delete,
        Export,
        AddTags,
        ClearTags
    }
}
