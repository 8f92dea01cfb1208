/*
 * An empty class: it declares no members, state or behaviour.
 */
namespace IpAuditor.Client.Services
{
    public class ThirdPartyResourceRouter
    {
    }
}
