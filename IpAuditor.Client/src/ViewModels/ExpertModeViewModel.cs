/*
 * Holds the expert view's state: the address input with its validity and own-IP flags, and the
 * hash tags with the last typed tag. It also keeps busy and progress indicators, a percent, and
 * the count of addresses left in a multiple check, plus the commands for single, multiple and
 * cancelled checks.
 */
using System;
using System.Windows.Input;
using IpAuditor.Client.Services;
using IpAuditor.Domain.Exception;
using Prism.Mvvm;
using IpAuditor.Client.Services.Repositories;
using System.Collections.ObjectModel;
using IpAuditor.Client.Models;

namespace IpAuditor.Client.ViewModels
{
    public class ExpertModeViewModel : BindableBase
    {
        public ObservableCollection<string> HashTags { get; set; }
        public string LatestTag { get; set; }
        public string Ip { get; set; }
        public bool IpFilled { get; set; }
        public bool GettingIp { get; set; }
        /// <summary>
        /// Busy, Percent, Progress, IsMultipleCheck and LeftToCheck are get-only with no
        /// initializer here, so they keep their defaults of false or 0.
        /// </summary>
        public bool Busy { get; }
        public string IncorrectIpMessage { get; set; }
        public bool IncorrectIp { get; set; }
        public string Error { get; set; }
        public int Percent { get; }
        public bool Progress { get; }
        public bool IsMultipleCheck { get; }
        public int LeftToCheck { get; }
        public ICommand CheckIpCommand { get; }
        public ICommand ClearIpCommand { get; }
        public ICommand MyIpCommand { get; }
        public ICommand CancelMultipleCheckCommand { get; }
        public ICommand MultipleCheckCommand { get; }
    }
}
