/*
 * Holds the input for checking several IPs at once: the IP text, a bindable hash-tag list that
 * starts empty, the latest tag, an error message and a Finished event.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using IpAuditor.Client.Services;
using IpAuditor.Domain.Exception;
using IpAuditor.Domain.Model;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class MultipleCheckWindowViewModel : BindableBase
    {
        public string Error { get; set; }
        public string Ips { get; set; }
        public ObservableCollection<string> HashTags { get; set; } = new ObservableCollection<string>();
        public string LatestTag { get; set; }

        public ICommand CheckCommand { get; }

        public event Action Finished;
    }
}
