/*
 * Holds the IP report shown in the technical details view.
 */
using IpAuditor.Data;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class ReportTechInfoViewModel : BindableBase
    {
        public IpReportModel IpReport { get; set; }
    }
}
