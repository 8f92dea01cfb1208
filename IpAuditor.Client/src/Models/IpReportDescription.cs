/*
 * An empty model class that declares no properties or methods.
 */
namespace IpAuditor.Client.Models
{
    public class IpReportDescription
    {
    }
}
