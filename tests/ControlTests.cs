/*
 * Headless UI tests for the program's custom controls. Each test puts a control in a 400 by 300
 * window, drives it with simulated keys, clicks and property changes, and checks what the control
 * and its view model show. The helpers run the UI thread's queued jobs after showing and clicking,
 * so layout and posted work are done before any assertion.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Threading;
using Avalonia.VisualTree;
using IpAuditor.Client.Controls;
using IpAuditor.Client.Controls.HashTagInput;
using Xunit;

namespace IpAuditor.Tests
{
    public class ControlTests
    {
        private static Window Show(Control content)
        {
            var window = new Window { Content = content, Width = 400, Height = 300 };
            window.Show();
            // Runs the queued dispatcher jobs, so the control is laid out and templated before the
            // test looks for its parts.
            Dispatcher.UIThread.RunJobs();
            return window;
        }

        private static void Click(Window window, Control control)
        {
            // Layout must be current, or Bounds could still be empty and the click would miss the
            // control.
            window.UpdateLayout();
            // The control's centre in window coordinates; Value throws if the control has no
            // common visual root with the window.
            var center = control.TranslatePoint(new Point(control.Bounds.Width / 2, control.Bounds.Height / 2), window).Value;
            window.MouseDown(center, MouseButton.Left);
            window.MouseUp(center, MouseButton.Left);
            Dispatcher.UIThread.RunJobs();
        }

        private static void Enter(Window window) => window.KeyPressQwerty(PhysicalKey.Enter, RawInputModifiers.None);

        [AvaloniaTheory]
        [InlineData(typeof(HashTagInput), "HashTagSv")]
        [InlineData(typeof(GridHashTagInput), "HashTagGridSv")]
        public void TagInputAddsAndRemovesTagsOfTheOwnersCollection(Type type, string scrollViewerName)
        {
            // dynamic lets one test body use HashTags, ViewModel and HashTagsString on both
            // control types by name.
            dynamic input = Activator.CreateInstance(type);
            var window = Show((Control)input);
            var owner = new ObservableCollection<string>(Enumerable.Range(0, 30).Select(i => $"tag{i}"));
            var scrollViewer = ((Control)input).FindControl<ScrollViewer>(scrollViewerName);

            input.HashTags = owner;
            Dispatcher.UIThread.RunJobs();
            // The control must keep the owner's collection itself, so the edits below show up in
            // owner.
            Assert.Same(owner, input.ViewModel.HashTags);
            Assert.Equal(string.Join(Environment.NewLine, owner), input.HashTagsString);

            // A far offset is clamped to the scrollable range, so a nonzero result proves there is
            // something to scroll.
            scrollViewer.Offset = new Vector(10000, 10000);
            window.UpdateLayout();
            Assert.NotEqual(default, scrollViewer.Offset);
            // Assigning the same collection again is expected to scroll back to the top.
            input.HashTags = owner;
            Dispatcher.UIThread.RunJobs();
            Assert.Equal(default, scrollViewer.Offset);

            var box = ((Control)input).FindControl<TextBox>("TagBox");
            box.Focus();
            // Only web is expected to be added across the three Enters, because tag0 is already
            // held; 30 tags plus web gives the 31 asserted.
            box.Text = "tag0";
            Enter(window);
            window.KeyTextInput("web");
            Enter(window);
            Enter(window);
            Assert.Equal(31, owner.Count);
            Assert.Equal("web", owner[^1]);
            Assert.Equal("", input.HashTagsString);

            // Each tag's remove button carries its tag as CommandParameter, and that is how tag0's
            // button is picked.
            var removeFirst = ((Control)input).GetVisualDescendants().OfType<Button>().First(b => (string)b.CommandParameter == "tag0");
            Click(window, removeFirst);
            Assert.DoesNotContain("tag0", owner);
        }

        [AvaloniaFact]
        public void TagInputHandsHintAndMultipleAddressesToItsViewModel()
        {
            // Both values are set before Show. The test checks that they reach the view model and
            // that MultipleAddresses lets the text box take line breaks.
            var input = new HashTagInput { HintText = "Addresses", MultipleAddresses = true };
            Show(input);

            Assert.Equal("Addresses", input.ViewModel.HintText);
            Assert.True(input.FindControl<TextBox>("TagBox").AcceptsReturn);
        }

        [AvaloniaFact]
        public void MaskedTextBoxMasksValidatesAndKeepsTheTextBeforeARejectedCharacter()
        {
            // The mask uppercases the text, and validation accepts only letters, so a digit is
            // refused. An empty text passes, since All is true when there are no characters.
            var box = new IpAuditor.Client.Controls.MaskedTextBox { InputMask = text => text.ToUpperInvariant(), Validate = text => text.All(char.IsLetter) };
            var window = Show(box);
            box.Focus();

            window.KeyPressQwerty(PhysicalKey.Delete, RawInputModifiers.None);
            window.KeyTextInput("ab");
            // The 1 fails validation, so the text stays AB rather than becoming AB1.
            window.KeyTextInput("1");
            Assert.Equal("AB", box.Text);

            window.KeyPressQwerty(PhysicalKey.Backspace, RawInputModifiers.None);
            Assert.Equal("A", box.Text);

            // Pasting cd at caret 1 into A gives Acd, which the mask turns into ACD.
            window.Clipboard.SetTextAsync("cd").Wait();
            box.CaretIndex = 1;
            window.KeyPressQwerty(PhysicalKey.V, RawInputModifiers.Control);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("ACD", box.Text);

            // Backspace at caret 0 has nothing to remove; Delete at caret 1 then takes the C out
            // of ACD, which leaves AD.
            box.CaretIndex = 0;
            window.KeyPressQwerty(PhysicalKey.Backspace, RawInputModifiers.None);
            Assert.Equal("ACD", box.Text);
            box.CaretIndex = 1;
            window.KeyPressQwerty(PhysicalKey.Delete, RawInputModifiers.None);
            Assert.Equal("AD", box.Text);
            box.SelectAll();
            window.KeyPressQwerty(PhysicalKey.Delete, RawInputModifiers.None);
            Assert.Equal("", box.Text);
        }

        [AvaloniaFact]
        public void RatingFilterReadsBackItsStars()
        {
            var filter = new RatingFilter();
            var window = Show(filter);

            filter.Rating = "S-S--";
            Assert.Equal("S-S--", filter.Rating);

            // Clicking the second star is expected to turn S-S-- into SSS--.
            Click(window, filter.FindControl<StackPanel>("RatingFilterStackPanel").Children[1]);
            Assert.Equal("SSS--", filter.Rating);
        }

        [AvaloniaFact]
        public void TrailedTextBlockTellsWhetherItsTextIsCollapsed()
        {
            // 300 characters cannot fit in the 400-wide window, so the ellipsis trims the text and
            // Collapsed becomes true.
            var block = new TrailedTextBlock { Text = new string('x', 300), TextTrimming = TextTrimming.CharacterEllipsis };
            var changes = 0;
            block.PropertyChanged += (_, e) => changes += e.Property == TrailedTextBlock.CollapsedProperty ? 1 : 0;
            var window = Show(block);
            Assert.True(block.Collapsed);

            block.Text = "x";
            window.UpdateLayout();
            Assert.False(block.Collapsed);
            // Two changes are expected: Collapsed turned true at the first layout and false again
            // after the short text.
            Assert.Equal(2, changes);
        }

        [AvaloniaFact]
        public void VirtualizationPanelMeasuresTheItemInViewAndPinsTheOthers()
        {
            var list = new ListBox
            {
                ItemsPanel = new FuncTemplate<Panel>(() => new VirtualizationPanel()),
                ItemsSource = Enumerable.Range(0, 20).Select(i => $"Item {i}").ToList()
            };
            var window = Show(list);
            // The panel is looked up in the visual tree because ItemsPanel holds a template, not
            // the panel itself.
            var items = list.GetVisualDescendants().OfType<VirtualizationPanel>().Single().Children.Cast<ListBoxItem>().ToList();
            Assert.True(items[0].DesiredSize.Height > 0);
            Assert.True(items[0].IsVisible);

            list.InvalidateMeasure();
            window.UpdateLayout();
            // After a second measure, the last item's MinHeight is expected to equal its laid-out
            // height, while the first item's stays unset.
            Assert.Equal(items[^1].Bounds.Height, items[^1].MinHeight);
            Assert.True(double.IsNaN(items[0].MinHeight) || items[0].MinHeight == 0);
        }
    }
}
