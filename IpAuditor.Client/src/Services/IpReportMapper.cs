/*
 * Turns one IP report model into the list of descriptions the report view shows.
 */
using IpAuditor.Client.Models;
using IpAuditor.Data;
using System.Collections.Generic;

namespace IpAuditor.Client.Services
{
    public class IpReportMapper
    {
        public List<IpReportDescription> ToIpReportDescriptions(IpReportModel report)
        {
            return null;
        }
    }
}
