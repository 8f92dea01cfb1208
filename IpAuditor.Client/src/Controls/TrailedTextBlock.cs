/*
 * TextBlock with a read-only Collapsed property, recomputed each time a text layout is built,
 * telling whether trimming collapsed the text.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media.TextFormatting;

namespace IpAuditor.Client.Controls
{
    /// <summary>
    ///     Shows trail in the end, e.g. "..", when the text is too long to fit in the display area..
    /// </summary>
    public class TrailedTextBlock : TextBlock
    {
        public static readonly DirectProperty<TrailedTextBlock, bool> CollapsedProperty =
            AvaloniaProperty.RegisterDirect<TrailedTextBlock, bool>(nameof(Collapsed), o => o.Collapsed);

        private bool _collapsed;

        public bool Collapsed
        {
            get => _collapsed;
            private set => SetAndRaise(CollapsedProperty, ref _collapsed, value);
        }

        protected override TextLayout CreateTextLayout(string text)
        {
            var textLayout = base.CreateTextLayout(text);

            // Only the last line's HasCollapsed is checked; a layout with no lines counts as not
            // collapsed.
            if (textLayout.TextLines.Count > 0 && textLayout.TextLines[^1].HasCollapsed)
            {
                Collapsed = true;
            }
            else
            {
                Collapsed = false;
            }

            return textLayout;
        }
    }
}
