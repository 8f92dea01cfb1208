/*
 * A window that shows one IP report through a view model and can save it as a PDF. The view model
 * comes from the global ContainerLocator because the window is created with new rather than by the
 * container.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using IpAuditor.Client.Resources;
using IpAuditor.Client.Services;
using IpAuditor.Client.ViewModels;
using IpAuditor.Data;
using Prism.Ioc;

namespace IpAuditor.Client.Views
{
    public class SingleReportWindow : Window
    {
        public IpReportModel IpReport { get; set; }        

        /// <summary>
        /// Shows the report through a SingleIpReportViewModel.
        /// </summary>
        public SingleReportWindow(IpReportModel report)
        {
            // The order matters: the report is applied before DataContext is set, and DataContext
            // is set before the XAML loads, so bindings resolve against a filled view model.
            IpReport = report;
            var viewModel = ContainerLocator.Container.Resolve<SingleIpReportViewModel>();
            viewModel.ApplyIpReport(report);
            DataContext = viewModel;
            AvaloniaXamlLoader.Load(this);
        }

        private async void SavePdf_OnClick(object sender, RoutedEventArgs e)
        {
            // IPdfService is registered as transient in App, so each save gets a new service
            // instance.
            var ipReportPdf = new SingleIpReportPdf(IpReport, ContainerLocator.Container.Resolve<IPdfService>());
            await ipReportPdf.Save(this);
        }
    }
}
