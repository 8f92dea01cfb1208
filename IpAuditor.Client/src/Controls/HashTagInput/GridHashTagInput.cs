/*
 * Tag-entry control whose bindable properties forward to its own HashTagInputViewModel, which
 * holds the committed tags and the pending text. The TagBox key handler commits tags through that
 * view model. Assigning HashTags swaps the view model's collection, which also rewrites the
 * pending text. It then queues a scroll of HashTagGridSv back to its start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;

namespace IpAuditor.Client.Controls.HashTagInput
{
    public partial class GridHashTagInput : UserControl
    {
        public HashTagInputViewModel ViewModel { get; } = new HashTagInputViewModel();

        public GridHashTagInput()
        {
            AvaloniaXamlLoader.Load(this);
            ((Control)Content).DataContext = ViewModel;
            // Enter turns the pending text into a tag.
            this.FindControl<TextBox>("TagBox").KeyDown += (_, e) =>
            {
                if (e.Key == Key.Enter)
                    ViewModel.CollectTags();
            };
        }

        public static readonly DirectProperty<GridHashTagInput, IEnumerable<string>> HashTagsProperty =
            AvaloniaProperty.RegisterDirect<GridHashTagInput, IEnumerable<string>>(nameof(HashTags),
                o => o.HashTags,
                (o, v) => o.HashTags = v);

        public static readonly DirectProperty<GridHashTagInput, string> HashTagsStringProperty =
            AvaloniaProperty.RegisterDirect<GridHashTagInput, string>(nameof(HashTagsString),
                o => o.HashTagsString,
                (o, v) => o.HashTagsString = v,
                defaultBindingMode: Avalonia.Data.BindingMode.TwoWay);

        public static readonly StyledProperty<string> WatermarkProperty = TextBox.WatermarkProperty.AddOwner<GridHashTagInput>();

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

        public IEnumerable<string> HashTags
        {
            get => ViewModel.HashTags;
            set
            {
                // An ObservableCollection is used as is, so later changes to it show up; other
                // sequences are copied, and null becomes an empty list.
                ViewModel.HashTags = value as ObservableCollection<string> ?? new ObservableCollection<string>(value ?? []);

                _ = WaitToScrollOnFinished(() => 
                    this.FindControl<ScrollViewer>("HashTagGridSv").ScrollToHome());
            }
        }

        /// <summary>
        /// Runs the scroll once the tags that were just set are laid out.
        /// </summary>
        private static Task WaitToScrollOnFinished(Action scroll)
        {
            // Background sits below layout and render in the dispatcher queue; callers discard the
            // returned task.
            return Dispatcher.UIThread.InvokeAsync(scroll, DispatcherPriority.Background).GetTask();
        }
    }
}
