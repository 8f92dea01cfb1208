/*
 * A user control that exposes an IpReportModel as the direct property IpReport for binding from
 * markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using IpAuditor.Client.Resources;
using IpAuditor.Client.Services;
using Prism.Ioc;

using IpAuditor.Data;

namespace IpAuditor.Client.Views
{
    public class ReportTechInfo : UserControl
    {
        public static readonly DirectProperty<ReportTechInfo, IpReportModel> IpReportProperty =
            AvaloniaProperty.RegisterDirect<ReportTechInfo, IpReportModel>(nameof(IpReport), x => x.IpReport, (x, v) => x.IpReport = v);
        public IpReportModel IpReport { get; set; }
    }
}
