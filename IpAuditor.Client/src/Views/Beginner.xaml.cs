/*
 * Code-behind that only loads this control's XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IpAuditor.Client.Views
{
    public partial class Beginner : UserControl
    {
        public Beginner()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
