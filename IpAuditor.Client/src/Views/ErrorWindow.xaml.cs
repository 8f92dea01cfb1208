/*
 * A window that loads its XAML and shows an error text. It also carries a close-app flag and a
 * ThirdPartyResourceRouter for callers to set.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using IpAuditor.Client.Services;
using Microsoft.VisualBasic;
using Prism.Ioc;

namespace IpAuditor.Client.Views
{
    public class ErrorWindow : Window
    {
        public ErrorWindow()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// This is write-only: it looks up the TextBlock named ErrorText, so it works only after
        /// the constructor has loaded the XAML.
        /// </summary>
        public string ErrorText { set { this.FindControl<TextBlock>("ErrorText").Text = value; } }
        public bool CloseApp { get; set; }
        public ThirdPartyResourceRouter ThirdParty
        {
            get; set;
        }
    }
}
