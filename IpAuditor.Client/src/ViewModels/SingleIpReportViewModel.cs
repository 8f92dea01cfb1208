/*
 * Shows one IP check result. ApplyIpReport copies the report's IP, location, scores and error flag
 * into bindable properties, and asks CountryService for the flag path.
 */
using System.Windows.Input;
using IpAuditor.Client.Services;
using IpAuditor.Data;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public partial class SingleIpReportViewModel : BindableBase
    {
        private readonly CountryService _countryService;

        public SingleIpReportViewModel(CountryService countryService)
        {
            _countryService = countryService;
        }

        public string Country { get; set; }
        public int? Score { get; set; }
        public double? FloatScore { get; set; }
        public string Ip { get; set; }
        public string City { get; set; }
        public bool Error { get; set; }
        public string FlagPath { get; set; }
        public bool ShowAdditionalInfo { get; set; }
        public bool ShowUpButton { get; set; }
        public bool Expanded { get; set; }
        public bool CanGoMap { get; set; }

        public ICommand ShowTechInfoCommand { get; }
        public ICommand ShowSystemSettingCommand { get; }
        public ICommand MapCommand { get; }
        public ICommand ExpandCommand { get; }
        
        public IpReportModel IpReport { get; set; }

        /// <summary>
        /// Overwrites every shown field from the given report. The IpReport property itself is not
        /// changed here.
        /// </summary>
        public void ApplyIpReport(IpReportModel report)
        {
            Ip = report.Ip;
            City = report.City;
            // The path joins the flag directory, the code and the extension; a null code leaves
            // only the directory and the extension.
            FlagPath = _countryService.MapCountryCodeToFlagPath(report.CountryCode);
            FloatScore = report.FloatScore;
            Score = report.Score;
            // The error flag is copied as given, and the other fields are still filled when it is
            // set.
            Error = report.Error;
            // Only latitude and longitude both exactly 0.0 is treated as "no location"; a real point
            // on the equator or on the prime meridian keeps its map.
            CanGoMap = report.Longitude != 0.0 || report.Latitude != 0.0;
            Country = report.Country;
        }
    }
}
