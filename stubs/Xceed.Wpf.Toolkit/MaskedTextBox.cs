// Stand-in for Xceed.Wpf.Toolkit's MaskedTextBox: a TextBox whose text follows a mask, kept in a
// System.ComponentModel.MaskedTextProvider ('_' marks the empty places).
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class MaskedTextBox : TextBox
    {
        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(MaskedTextBox),
                new PropertyMetadata(null, (d, e) => ((MaskedTextBox)d).OnMaskChanged()));

        /// <summary>Set while this class writes Text itself.</summary>
        private bool _updating;

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        /// <summary>The mask and the characters entered so far; null while there is no mask.</summary>
        public MaskedTextProvider MaskedTextProvider { get; private set; }

        /// <summary>True when every required place of the mask is filled.</summary>
        public bool IsMaskFull
        {
            get { return MaskedTextProvider != null && MaskedTextProvider.MaskFull; }
        }

        private void OnMaskChanged()
        {
            // The characters already entered are laid into the new mask.
            string entered = MaskedTextProvider != null ? MaskedTextProvider.ToString(false, false) : Text;
            MaskedTextProvider = string.IsNullOrEmpty(Mask) ? null : new MaskedTextProvider(Mask, CultureInfo.CurrentCulture);
            if (MaskedTextProvider != null)
            {
                SetProviderText(entered);
                ShowProviderText();
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // Text set from outside is read into the mask and shown formatted.
            if (!_updating && MaskedTextProvider != null)
            {
                SetProviderText(Text);
                ShowProviderText();
            }
            base.OnTextChanged(e);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (MaskedTextProvider == null || IsReadOnly)
            {
                base.OnPreviewTextInput(e);
                return;
            }
            e.Handled = true;
            int position = SelectionStart;
            if (SelectionLength > 0)
            {
                MaskedTextProvider.RemoveAt(position, position + SelectionLength - 1);
            }
            int testPosition;
            MaskedTextResultHint hint;
            foreach (char c in e.Text)
            {
                // Each character goes to the next editable place; one the mask refuses is dropped.
                if (MaskedTextProvider.Replace(c, position, out testPosition, out hint))
                {
                    position = testPosition + 1;
                }
            }
            ShowProviderText();
            int next = MaskedTextProvider.FindEditPositionFrom(position, true);
            CaretIndex = next < 0 ? Text.Length : next;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (MaskedTextProvider != null && !IsReadOnly && (e.Key == Key.Back || e.Key == Key.Delete))
            {
                e.Handled = true;
                int start = SelectionStart;
                int end = start + SelectionLength - 1;
                if (SelectionLength == 0)
                {
                    start = e.Key == Key.Back
                        ? (start > 0 ? MaskedTextProvider.FindEditPositionFrom(start - 1, false) : -1)
                        : MaskedTextProvider.FindEditPositionFrom(start, true);
                    end = start;
                }
                if (start >= 0)
                {
                    MaskedTextProvider.RemoveAt(start, end);
                    ShowProviderText();
                    CaretIndex = start;
                }
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        private void SetProviderText(string text)
        {
            MaskedTextProvider.Clear();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            int testPosition;
            MaskedTextResultHint hint;
            if (!MaskedTextProvider.Set(text, out testPosition, out hint))
            {
                // Characters that do not fit are skipped, the rest fill the places in order.
                MaskedTextProvider.Clear();
                int position = 0;
                foreach (char c in text)
                {
                    if (MaskedTextProvider.Replace(c, position, out testPosition, out hint))
                    {
                        position = testPosition + 1;
                    }
                }
            }
        }

        private void ShowProviderText()
        {
            string display = MaskedTextProvider.ToDisplayString();
            if (Text == display)
            {
                return;
            }
            _updating = true;
            try
            {
                Text = display;
            }
            finally
            {
                _updating = false;
            }
        }
    }
}
