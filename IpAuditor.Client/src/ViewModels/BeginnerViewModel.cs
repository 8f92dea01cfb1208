/*
 * Holds the beginner view's state for checking a single IP: the entered address, and flags for
 * fetching the own IP, filled input, loading and invalid input. It also carries progress percent,
 * error texts, and commands to clear, fetch and check the address.
 */
using System.Windows.Input;
using IpAuditor.Client.Services;
using IpAuditor.Domain.Exception;
using Prism.Mvvm;
using Prism.Unity;
using IpAuditor.Client.Services.Repositories;
using IpAuditor.Data;

namespace IpAuditor.Client.ViewModels
{
    public class BeginnerViewModel : BindableBase
    {
        public string Ip { get; set; }
        public bool GettingIp { get; set; }
        public bool IpFilled { get; set; }
        public bool Loading { get; set; }
        /// <summary>
        /// Percent and CanCheckIp are get-only with no initializer here, so they keep their
        /// defaults of 0 and false.
        /// </summary>
        public int Percent { get; }
        public bool CanCheckIp { get; }
        public string Error { get; set; }
        public string IncorrectIpMessage { get; set; }
        public bool IncorrectIp { get; set; }
        public ICommand ClearIpCommand { get; }
        public ICommand MyIpCommand { get; }
        public ICommand CheckIpCommand { get; }
    }
}
