/*
 * Holds an IP report and its readable descriptions, the kind IpReportMapper produces, with help
 * and copy commands. The collection notifies the view of additions and removals.
 */
using IpAuditor.Client.Models;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Avalonia.Controls;
using IpAuditor.Client.Services;
using IpAuditor.Client.Views;
using IpAuditor.Data;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class UserFriendlyReportViewModel : BindableBase
    {
        public ICommand HelpCommand { get; }
        public ICommand CopyCommand { get; }
        
        public IpReportModel IpReport { get; set; }
        public ObservableCollection<IpReportDescription> Descriptions { get; set; }
    }
}
