/*
 * Holds whether a system setting change succeeded, with a command to acknowledge the result.
 */
using System.Windows.Input;
using IpAuditor.Client.Services;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class SystemSettingResultWindowViewModel : BindableBase
    {
        public bool Success { get; set; }
        public ICommand OkCommand { get; }
    }
}
