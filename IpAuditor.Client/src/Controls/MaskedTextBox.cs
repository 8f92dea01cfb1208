/*
 * TextBox that passes typed and pasted text through an InputMask function and checks it with
 * Validate. Typed input is inserted, then the whole text is validated and rolled back if it fails.
 * Pasted text is masked and validated on its own before insertion. Delete, Backspace and Ctrl+X
 * edit Text directly here.
 */
using System;
using System.Collections.Generic;
using Avalonia;
using Avalonia.Input;
using Avalonia.Controls;
using Avalonia.Styling;
using Avalonia.Interactivity;
using Avalonia.Controls.Metadata;

namespace IpAuditor.Client.Controls
{
    public class MaskedTextBox : TextBox
    {
        public static readonly StyledProperty<Func<string, bool>> ValidateProperty =
            AvaloniaProperty.Register<MaskedTextBox, Func<string, bool>>(nameof(Validate));

        public static readonly StyledProperty<Func<string, string>> InputMaskProperty =
            AvaloniaProperty.Register<MaskedTextBox, Func<string, string>>(nameof(InputMask));

        /// <summary>
        /// The function to validation a result.
        /// </summary>
        public Func<string, bool> Validate
        {
            get => GetValue(ValidateProperty);
            set => SetValue(ValidateProperty, value);
        }

        /// <summary>
        /// The function to format the input string.
        /// </summary>
        public Func<string, string> InputMask
        {
            get => GetValue(InputMaskProperty);
            set => SetValue(InputMaskProperty, value);
        }

        /// <summary>
        /// Uses TextBox as the style key, so the standard TextBox theme applies to this subclass.
        /// </summary>
        protected override Type StyleKeyOverride => typeof(TextBox);

        protected override void OnTextInput(TextInputEventArgs e)
        {
            var newText = InputMask.Invoke(e.Text);
            var oldText = Text;

            // Collapses the selection to its end, so the masked text goes in after the selection
            // instead of replacing it.
            SelectionStart = SelectionEnd;
            SelectedText = newText;
            // If the whole text fails validation after the insert, the text before it is kept.
            Text = Validate(Text) ? Text : oldText;
            e.Handled = true;
        }

        protected async override void OnKeyDown(KeyEventArgs e)
        {
            // Delete and Backspace remove the selection; without one, Backspace removes the
            // character before the caret and Delete the one after it.
            if (e.Key == Key.Delete || e.Key == Key.Back)
            {
                if (SelectionStart != SelectionEnd)
                {
                    SelectedText = "";
                }
                else if (e.Key == Key.Back && SelectionStart > 0)
                {
                    // Example: Text "1234" with the caret at 3 removes index 2, giving "124", and
                    // the caret moves back to 2.
                    Text = Text.Remove(SelectionStart - 1, 1);
                    SelectionStart--;
                    SelectionEnd--;
                }
                else if (e.Key == Key.Delete && SelectionStart < Text?.Length)
                {
                    Text = Text.Remove(SelectionStart, 1);
                }
                e.Handled = true;
                return;
            }

            // Matches only when Control is the sole modifier, so Ctrl+Shift+V falls through to the
            // base handler.
            if ((e.Key == Key.V || e.Key == Key.X) && e.KeyModifiers == KeyModifiers.Control)
            {
                if (e.Key == Key.V)
                {
                    // Set before the await, because this async void handler returns to its caller
                    // at the first await and a later flag would come after routing moved on.
                    e.Handled = true;

                    var text = await TopLevel.GetTopLevel(this).Clipboard.GetTextAsync();
                    var newText = InputMask.Invoke(text);
                    // Only the masked clipboard text is checked, not the text it would produce; a
                    // null Validate blocks the paste.
                    if (Validate?.Invoke(newText) == true)
                    {
                        SelectionStart = SelectionEnd;
                        SelectedText = newText;
                    }
                }
                else
                {
                    // The clipboard write is not awaited; the selection is cleared right away.
                    TopLevel.GetTopLevel(this).Clipboard.SetTextAsync(SelectedText);
                    SelectedText = "";
                }

                return;
            }

            base.OnKeyDown(e);
        }
    }
}
