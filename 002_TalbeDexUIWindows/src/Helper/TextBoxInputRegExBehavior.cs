/*
 * A WPF behavior that limits what can be typed or pasted into the TextBox it is attached to. For
 * each keystroke or paste it first builds the text as it would read after the edit, with the
 * selection replaced or the input inserted at the caret. It then checks that candidate with
 * ValidateText and swallows the key or cancels the paste if the check fails. Separately, Return
 * pushes the Text binding to its source, and a set EmptyValue replaces any Backspace or Delete
 * result that would leave the box empty. OnAttached and OnDetaching must hook and unhook the same
 * handlers.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace TalbeDex.UI.Windows.Helper
{
    public class TextBoxInputRegExBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// The pattern is tested with IsMatch, so it is unanchored unless it carries its own ^ and
        /// $; the default ".+" accepts any text holding at least one non-newline character.
        /// </summary>
        public static readonly DependencyProperty RegularExpressionProperty =
            DependencyProperty.Register("RegularExpression", typeof(string),
            typeof(TextBoxInputRegExBehavior),
            new UIPropertyMetadata(".+"));

        /// <summary>
        /// Matches of this pattern are stripped from the candidate before both the pattern test and
        /// the length check, so characters such as separators are neither matched nor counted.
        /// </summary>
        public static readonly DependencyProperty ToRemoveRegularExpressionProperty =
            DependencyProperty.Register("ToRemoveRegularExpression", typeof(string),
            typeof(TextBoxInputRegExBehavior),
            new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Zero turns the length check off; otherwise the stripped text may be at most this long.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.Register("MaxLength", typeof(int),
            typeof(TextBoxInputRegExBehavior),
            new UIPropertyMetadata(0));

        /// <summary>
        /// No metadata is given, so the default is null, and EmptyValuePreviewKeyDownHandler does
        /// nothing until a non-empty value is set.
        /// </summary>
        public static readonly DependencyProperty EmptyValueProperty =
            DependencyProperty.Register("EmptyValue", typeof(string),
            typeof(TextBoxInputRegExBehavior),
            null);

        public string RegularExpression
        {
            get
            {
                return (string)GetValue(RegularExpressionProperty);
            }
            set
            {
                SetValue(RegularExpressionProperty, value);
            }
        }

        public string ToRemoveRegularExpression
        {
            get
            {
                return (string)GetValue(ToRemoveRegularExpressionProperty);
            }
            set
            {
                SetValue(ToRemoveRegularExpressionProperty, value);
            }
        }

        public int MaxLength
        {
            get
            {
                return (int)GetValue(MaxLengthProperty);
            }
            set
            {
                SetValue(MaxLengthProperty, value);
            }
        }

        public string EmptyValue
        {
            get
            {
                return (string)GetValue(EmptyValueProperty);
            }
            set
            {
                SetValue(EmptyValueProperty, value);
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewTextInput += PreviewTextInputHandler;
            AssociatedObject.PreviewKeyDown += EnterPreviewKeyDownHandler;
            AssociatedObject.PreviewKeyDown += EmptyValuePreviewKeyDownHandler;
            DataObject.AddPastingHandler(AssociatedObject, PastingHandler);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.PreviewTextInput -= PreviewTextInputHandler;
            AssociatedObject.PreviewKeyDown -= EnterPreviewKeyDownHandler;
            AssociatedObject.PreviewKeyDown -= EmptyValuePreviewKeyDownHandler;
            DataObject.RemovePastingHandler(AssociatedObject, PastingHandler);
        }

        private void PreviewTextInputHandler(object sender, TextCompositionEventArgs e)
        {
            string text;
            // When the caret lies beyond the text, the current text is checked without the typed
            // input.
            if (this.AssociatedObject.Text.Length < this.AssociatedObject.CaretIndex)
                text = this.AssociatedObject.Text;
            else
            {
                //  Remaining text after removing selected text.
                string remainingTextAfterRemoveSelection;

                // Example: with Text "1289" and "28" selected (start 1, length 2), typing "5"
                // gives the candidate "159".
                text = TreatSelectedText(out remainingTextAfterRemoveSelection)
                    ? remainingTextAfterRemoveSelection.Insert(AssociatedObject.SelectionStart, e.Text)
                    : AssociatedObject.Text.Insert(AssociatedObject.CaretIndex, e.Text);
            }

            // Marking the event handled drops the keystroke, so the box never holds text that
            // failed the check.
            e.Handled = !ValidateText(text);
        }

        private void EnterPreviewKeyDownHandler(object sender, KeyEventArgs e)
        {
            // The bound source gets the current text at once, without waiting for the binding's
            // own update trigger.
            if (e.Key == Key.Return && AssociatedObject.GetBindingExpression(TextBox.TextProperty) != null)
            {
                AssociatedObject.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        private void EmptyValuePreviewKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (string.IsNullOrEmpty(EmptyValue))
                return;

            // Text stays null for other keys, for Backspace at the start and for Delete at the
            // end, so the empty test below fails for them.
            string text = null;

            // Handle the Backspace key
            if (e.Key == Key.Back)
            {
                // A selection is removed as a whole; otherwise the character before the caret
                // goes. Example: "5" with the caret at 1 gives "", so EmptyValue is written.
                if (!TreatSelectedText(out text))
                {
                    if (AssociatedObject.SelectionStart > 0)
                        text = AssociatedObject.Text.Remove(AssociatedObject.SelectionStart - 1, 1);
                }
            }
            // Handle the Delete key
            else if (e.Key == Key.Delete)
            {
                // If text was selected, delete it
                if (!TreatSelectedText(out text) && AssociatedObject.Text.Length > AssociatedObject.SelectionStart)
                {
                    // Otherwise delete next symbol
                    text = AssociatedObject.Text.Remove(AssociatedObject.SelectionStart, 1);
                }
            }

            // If resulting text is empty, fill it with default value
            if (text == string.Empty)
            {
                AssociatedObject.Text = EmptyValue;

                // If Back key was pressed, selection will beplaced before last symbol, so we must override it
                if (e.Key == Key.Back)
                    AssociatedObject.SelectionStart++;

                // Handling the key stops its own deletion from running on the EmptyValue just
                // written.
                e.Handled = true;
            }
        }

        private void PastingHandler(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(DataFormats.Text))
            {
                // The pasted text is checked as it would stand in the box: it replaces the
                // selection, or goes in at the caret, as typed text does.
                string text = Convert.ToString(e.DataObject.GetData(DataFormats.Text));
                string remainingTextAfterRemoveSelection;
                text = TreatSelectedText(out remainingTextAfterRemoveSelection)
                    ? remainingTextAfterRemoveSelection.Insert(AssociatedObject.SelectionStart, text)
                    : AssociatedObject.Text.Insert(AssociatedObject.CaretIndex, text);

                // CancelCommand stops the paste; data without a text format is always refused.
                if (!ValidateText(text))
                    e.CancelCommand();
            }
            else
                e.CancelCommand();
        }

        private bool ValidateText(string text)
        {
            // Example: with ToRemove "\s", RegularExpression "^\d+$" and MaxLength 4, "12 34"
            // becomes "1234" and passes, while "12 345" becomes "12345" and fails the length
            // check. IgnoreCase applies only to the main pattern, not to the removal.
            text = Regex.Replace(text, ToRemoveRegularExpression, string.Empty);
            return new Regex(RegularExpression, RegexOptions.IgnoreCase).IsMatch(text) && (MaxLength == 0 || !(text.Length > MaxLength));
        }

        private bool TreatSelectedText(out string text)
        {
            text = null;
            // Without a selection the out text is null and callers fall back to the caret
            // position.
            if (AssociatedObject.SelectionLength <= 0)
                return false;

            text = AssociatedObject.Text.Remove(AssociatedObject.SelectionStart, AssociatedObject.SelectionLength);
            return true;
        }
    }
}
