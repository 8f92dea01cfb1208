/*
 * A user control that loads its XAML and can scroll its content back to the top.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.VisualTree;

namespace IpAuditor.Client.Views
{
    public class SingleIpReport: UserControl
    {
        public SingleIpReport()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public void ScrollUp()
        {
            // FindDescendantOfType returns null when no ScrollViewer is in the visual tree, so the
            // control must already be attached and laid out.
            var sv = this.FindDescendantOfType<ScrollViewer>();
            sv.ScrollToHome();
        }
    }
}
