/*
 * A user control that exposes DataFromSession as a direct Avalonia property so markup can bind it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using IpAuditor.Client.Resources;
using IpAuditor.Client.Services;
using Prism.Ioc;

namespace IpAuditor.Client.Views
{
    public class DataBase : UserControl
    {
        /// <summary>
        /// The getter and setter lambdas go through the DataFromSession CLR property.
        /// </summary>
        public static readonly DirectProperty<DataBase, bool> DataFromSessionProperty =
            AvaloniaProperty.RegisterDirect<DataBase, bool>(nameof(DataFromSession), x => x.DataFromSession, (x, v) => x.DataFromSession = v);

        public bool DataFromSession { get; set; }
    }
}
