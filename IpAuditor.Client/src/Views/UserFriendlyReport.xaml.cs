/*
 * A user control that takes an IpReportModel and a border toggle as direct Avalonia properties, so
 * markup can bind both.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using IpAuditor.Client.Resources;
using IpAuditor.Client.Services;
using IpAuditor.Data;
using Prism.Ioc;

namespace IpAuditor.Client.Views
{
    public class UserFriendlyReport : UserControl
    {
        /// <summary>
        /// The getter and setter lambdas use the plain CLR properties below, so IpReport and
        /// DisplayBorders hold whatever a binding last wrote.
        /// </summary>
        public static readonly DirectProperty<UserFriendlyReport, IpReportModel> IpReportProperty =
            AvaloniaProperty.RegisterDirect<UserFriendlyReport, IpReportModel>(nameof(IpReport), x => x.IpReport, (x, v) => x.IpReport = v);
        public static readonly DirectProperty<UserFriendlyReport, bool> DisplayBordersProperty =
            AvaloniaProperty.RegisterDirect<UserFriendlyReport, bool>(nameof(DisplayBorders), x => x.DisplayBorders, (x, v) => x.DisplayBorders = v);

        public IpReportModel IpReport { get; set; }
        public bool DisplayBorders { get; set; }


    }
}
