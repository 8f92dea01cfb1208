/*
 * A control whose constructor only loads its XAML; it adds no logic.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IpAuditor.Client.Views
{
    public partial class ExpertMode : UserControl
    {
        public ExpertMode()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
