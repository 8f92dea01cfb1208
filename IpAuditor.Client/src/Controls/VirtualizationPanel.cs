using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Metadata;

namespace IpAuditor.Client.Controls
{
    /// <summary>
    /// Panel that fully measures only items it treats as visible and pins the others to their last
    /// measured height.
    /// </summary>
    public class VirtualizationPanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            // Expects a ScrollViewer two logical levels up, as in Avalonia 11's ListBox template
            // (panel, ItemsPresenter, ScrollViewer); otherwise it just takes all available space.
            if (!(Parent.Parent is ScrollViewer scrollViewer))
            {
                return availableSize;
            }

            var top = scrollViewer.Offset.Y;
            var bottom = scrollViewer.Offset.Y;
            var height = scrollViewer.Bounds.Height;
            var scrollViewerHeight = scrollViewer.Height;

            double childAvailableHeight = 0;
            // Every child must be a ListBoxItem, or the loop cast throws.
            foreach (ListBoxItem child in Children)
            {
                var isOutOfScrollViewer = (
                        (Math.Abs(top - bottom) < 1) && childAvailableHeight > height) ||
                    bottom >= scrollViewerHeight || top >= height - childAvailableHeight;

                if (isOutOfScrollViewer)
                {
                    // Items outside the viewport are not measured again; MinHeight keeps their
                    // previous height so the scroll extent stays put.
                    child.MinHeight = child.Bounds.Height;
                }
                else
                {
                    // A visible item has its pinned MinHeight cleared so it can size freely again.
                    child.ClearValue(MinHeightProperty);
                    top = bottom;

                    childAvailableHeight = Math.Max(availableSize.Height, height);

                    child.Measure(new Size(
                        width: availableSize.Width,
                        height: childAvailableHeight));

                    bottom += child.DesiredSize.Height;
                }
            }
            // Inside the ScrollViewer the height is unbounded; the panel then takes the viewport's.
            return new Size(availableSize.Width, double.IsInfinity(availableSize.Height) ? height : availableSize.Height);
        }
    }
}
