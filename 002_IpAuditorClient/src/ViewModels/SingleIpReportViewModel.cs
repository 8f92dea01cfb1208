using System.Windows.Input;
using IpAuditor.Client.Services;
using IpAuditor.Client.Types.Messages;
using IpAuditor.Client.ViewModels.Commands;
using IpAuditor.Data;
using Prism.Events;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public partial class SingleIpReportViewModel : BindableBase
    {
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
        /// Copies the report's fields into the bound properties. Passing a null report throws.
        /// </summary>
        public void ApplyIpReport(IpReportModel report)
        {
            Ip = report.Ip;
            City = report.City;
            // The country code is turned into a flag image path. What is stored is the path, not
            // the code.
            FlagPath = _countryService.MapCountryCodeToFlagPath(report.CountryCode);
            FloatScore = report.FloatScore;
            Score = report.Score;
            Error = report.Error;
            // A coordinate of exactly 0.0 is treated as "no location". This means a real point on
            // the equator or on the prime meridian also turns off the map, for example latitude 0
            // with longitude 30.
            CanGoMap = report.Longitude != 0.0 && report.Latitude != 0.0;
            Country = report.Country;
        }
    }
}
