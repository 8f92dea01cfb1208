/*
 * The main window loads its XAML and then takes the given view model as DataContext for its
 * bindings.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IpAuditor.Client.ViewModels;

namespace IpAuditor.Client.Views
{
    public partial class MainWindow : Window
    {
        public MainWindow(MainWindowViewModel viewModel)
        {
            AvaloniaXamlLoader.Load(this);
            DataContext = viewModel;
        }
    }
}
