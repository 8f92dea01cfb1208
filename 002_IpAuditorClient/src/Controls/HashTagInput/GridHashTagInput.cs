using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;

namespace IpAuditor.Client.Controls.HashTagInput
{
    public partial class GridHashTagInput : UserControl
    {
        public static readonly DirectProperty<GridHashTagInput, IEnumerable<string>> HashTagsProperty =
            AvaloniaProperty.RegisterDirect<GridHashTagInput, IEnumerable<string>>(nameof(HashTags),
                o => o.HashTags,
                (o, v) => o.HashTags = v);

        public static readonly DirectProperty<GridHashTagInput, string> HashTagsStringProperty =
            AvaloniaProperty.RegisterDirect<GridHashTagInput, string>(nameof(HashTagsString),
                o => o.HashTagsString,
                (o, v) => o.HashTagsString = v,
                defaultBindingMode: Avalonia.Data.BindingMode.TwoWay);

        /// <summary>
        /// Shares TextBox's Watermark property so styles and bindings on the inner box can use it.
        /// </summary>
        public static readonly StyledProperty<string> WatermarkProperty = TextBox.WatermarkProperty.AddOwner<GridHashTagInput>();

        /// <summary>
        /// Text typed but not yet turned into a tag; bound two-way by default.
        /// </summary>
        public string HashTagsString
        {
            get => ViewModel.HashTagsString;
            set => ViewModel.HashTagsString = value;
        }

        public string Watermark
        {
            get => GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }

        /// <summary>
        /// Setting the tags also scrolls the tag grid back to its start once the work that updates
        /// it is done.
        /// </summary>
        public IEnumerable<string> HashTags
        {
            get => ViewModel.HashTags;
            set
            {
                ViewModel.HashTags = value;

                // The task is discarded on purpose; the setter does not wait for the scroll.
                _ = WaitToScrollOnFinished(() => 
                    this.FindControl<ScrollViewer>("HashTagGridSv").ScrollToHome());
            }
        }
    }
}
