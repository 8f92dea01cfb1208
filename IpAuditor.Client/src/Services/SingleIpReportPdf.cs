using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using IpAuditor.Data;

namespace IpAuditor.Client.Services
{
    /// <summary>
    /// A report saved as a PDF where the user chooses.
    /// </summary>
    public class SingleIpReportPdf
    {
        private readonly IpReportModel _report;
        private readonly IPdfService _pdfService;

        public SingleIpReportPdf(IpReportModel report, IPdfService pdfService)
        {
            _report = report;
            _pdfService = pdfService;
        }

        /// <summary>
        /// Asks the window for a path and writes the report there; returns the path, or why nothing was written.
        /// </summary>
        public async Task<string> Save(Window window)
        {
            var file = await window.StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
            {
                SuggestedFileName = $"{_report.Ip}.pdf",
                DefaultExtension = "pdf"
            });
            var path = file?.TryGetLocalPath();
            if (path is null)
                return "No file was chosen, so no PDF was written.";

            _pdfService.Write(path, $"IP report: {_report.Ip}", new[]
            {
                $"Country: {_report.Country} ({_report.CountryCode})",
                $"City: {_report.City}",
                $"Score: {_report.Score} ({_report.FloatScore})",
                $"Location: {_report.Latitude}, {_report.Longitude}",
                $"Open ports: {_report.GetShortOpenPortsString()}",
                $"Tags: {string.Join(' ', _report.GetTags())}",
                $"Error: {_report.Error}"
            });
            return path;
        }
    }
}
