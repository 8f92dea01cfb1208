/*
 * Five-star filter whose Rating is a five-character string mirrored in the TbRating text box.
 * Toggling a star rewrites that text from all stars and raises a Rating change. Setting Rating
 * checks stars by character, which in turn fires those same handlers.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace IpAuditor.Client.Controls
{
    public class RatingFilter : UserControl
    {
        public static readonly DirectProperty<RatingFilter, string> RatingProperty =
            AvaloniaProperty.RegisterDirect<RatingFilter, string>(
                nameof(Rating),
                o => o.Rating,
                (o, v) => o.Rating = v);

        /// <summary>
        /// TbRating follows the stars: 'S' for a checked star, '-' for an unchecked one.
        /// </summary>
        public RatingFilter()
        {
            AvaloniaXamlLoader.Load(this);
            var stars = this.FindControl<StackPanel>("RatingFilterStackPanel").Children.OfType<ToggleButton>().ToList();
            foreach (var star in stars)
                star.IsCheckedChanged += (_, _) =>
                {
                    // Captured before the text is rewritten, so the change event carries both the
                    // old and new value.
                    var oldRating = Rating;
                    this.FindControl<TextBox>("TbRating").Text = new string(stars.Select(s => s.IsChecked == true ? 'S' : '-').ToArray());
                    RaisePropertyChanged(RatingProperty, oldRating, Rating);
                };
        }

        public string Rating
        {
            get => this.FindControl<TextBox>("TbRating").Text;
            set
            {
                // Null, unchanged or wrong-length values are ignored; for example, "SS---" checks
                // the first two stars.
                if (value == Rating || value == null || value.Length != 5)
                    return;

                var index = 0;
                foreach (var star in this.FindControl<StackPanel>("RatingFilterStackPanel").Children)
                {
                    if (star is ToggleButton tb)
                        tb.IsChecked = value[index] == 'S';

                    // The index advances for every child, not only toggle buttons, and stops after
                    // five children.
                    if (++index == 5) break;
                }
            }
        }
    }
}
