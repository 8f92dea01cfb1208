/*
 * Seven data grid context actions, from Recheck through ClearTags, as enum values.
 */
namespace IpAuditor.Client.Types
{
    public enum DataGridContextAction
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
