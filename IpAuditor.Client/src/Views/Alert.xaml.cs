/*
 * A window that loads its XAML and exposes Text as a direct Avalonia property so markup can bind
 * to it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IpAuditor.Client.Views
{
    public class Alert : Window
    {
        public static readonly DirectProperty<Alert, string> TextProperty =
            AvaloniaProperty.RegisterDirect<Alert, string>(nameof(Text), x => x.Text, (x, v) => x.Text = v);

        private string _text;
        /// <summary>
        /// SetAndRaise raises a change notification only when the new value differs from the stored
        /// one.
        /// </summary>
        public string Text { get => _text; set => SetAndRaise(TextProperty, ref _text, value); }

        public Alert()
        {
            AvaloniaXamlLoader.Load(this);
        }

    }
}
