/*
 * A masked text box that switches between CPF_MASK (11 digit slots) and CNPJ_MASK (14 slots, where
 * letters are allowed and upper-cased). The switch depends on what has been typed or pasted. A
 * regex behavior limits input to 14 characters once separators are stripped. Loaded picks the
 * starting mask. KeyDown widens to the CNPJ mask, and KeyUp narrows back when the stripped text
 * fits in 11 non-letter characters. Each switch strips separators and prompt underscores and
 * assigns the result again to Text so the new mask lays it out. Text changes are rewritten to the
 * provider's display string.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using TalbeDex.UI.Windows.Helper;
using Xceed.Wpf.Toolkit;

namespace TalbeDex.UI.Windows.View.Controls.DocumentField
{
   class DocumentFieldControl : MaskedTextBox
    {
        /// <summary>
        /// In mask syntax '0' requires a digit, 'A' takes a letter or digit and '&gt;' upper-cases
        /// what follows. That gives 11 slots here and 14 in the CNPJ mask.
        /// </summary>
        private static string CPF_MASK = "000,000,000-00";
        private static string CNPJ_MASK = ">AA,AAA,AAA/AAAA-00";
        private bool _isUpdating = false;

        public DocumentFieldControl() : base()
        {
            var textBoxInputRegExBehavior = new TextBoxInputRegExBehavior();
            textBoxInputRegExBehavior.RegularExpression = ValidationHelper.CnpjCharactersRegex;
            textBoxInputRegExBehavior.MaxLength = 14;
            textBoxInputRegExBehavior.ToRemoveRegularExpression = @"[-.,/_ ]";
            Interaction.GetBehaviors(this).Add(textBoxInputRegExBehavior);
        }

        public override void OnApplyTemplate()
        {
            Loaded += InitializeMask;
            KeyDown += HandleChangeToCNPJMask;
            KeyUp += HandleChangeToCPFMask;
            PreviewMouseLeftButtonDown += PostionCaret;
            GotFocus += PostionCaret;

            // Adiciona o comando de colar e aguarda para formatar o texto com a máscara
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, (s, e) =>
            {
                HandlePasteFromClipboard();
            }));

            base.OnApplyTemplate();
        }

        private void InitializeMask(object sender, System.EventArgs e)
        {
            // In this class ",-/" is a range that covers comma, hyphen, period and slash, so the
            // pattern also strips '_' prompts. Examples: "12345678901" has 11 digits and gets the
            // CPF mask, "123456789012" has 12 and gets the CNPJ mask, "AB1" holds a letter and
            // gets the CNPJ mask.
            string withoutMaskValue = Regex.Replace(this.Text, @"[.,-/_]", string.Empty);
            if (withoutMaskValue.Any(c => char.IsLetter(c)) || withoutMaskValue.Length > 11)
            {
                Mask = CNPJ_MASK;
            }
            else
            {
                Mask = CPF_MASK;
            }
            Text = withoutMaskValue;
        }

        private void HandleChangeToCPFMask(object sender, KeyEventArgs e)
        {
            string withoutMaskValue = Regex.Replace(this.Text, @"[.,-/_]", string.Empty);
            var isCnfjMaskValue = withoutMaskValue.Any(c => char.IsLetter(c));

            // This only narrows from the CNPJ mask, for example after deleting down to 11 digits.
            // Text that holds a letter keeps the wide mask.
            if (this.Mask.Equals(CNPJ_MASK) && withoutMaskValue.Length <= 11 && !isCnfjMaskValue)
            {
                Mask = CPF_MASK;
                Text = withoutMaskValue;
            }
        }

        private void HandleChangeToCNPJMask(object sender, KeyEventArgs e)
        {
            bool isAlphanumericKey = e.Key >= Key.A && e.Key <= Key.Z;

            // This runs on KeyDown, ahead of the text input for that key. A 12th digit typed into
            // a full CPF mask, or any letter key, therefore lands in the wider mask.
            if ((ValidationHelper.IsNumericKey(e.Key) && this.IsMaskFull) || isAlphanumericKey)
            {
                string cleanedText = Regex.Replace(this.Text, @"[.,-/_]", string.Empty);
                Mask = CNPJ_MASK;
                Text = cleanedText;
            }
        }

        private void PostionCaret(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Focus();
            // The caret goes to the first empty slot, not to where the user clicked. Setting
            // Handled stops the default click placement from overriding it.
            PlaceCaret(GetNextPosition());
            e.Handled = true;
        }

        private void PostionCaret(object sender, System.EventArgs e)
        {
            PlaceCaret(GetNextPosition());
        }

        private int GetNextPosition()
        {
            // '_' is the prompt for an empty slot. When no slot is empty the caret goes to the
            // end.
            var pos = Text.IndexOf('_');
            if (pos == -1) pos = Text.Length;
            return pos;
        }

        private void PlaceCaret(int pos)
        {
            Select(pos, 0);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // Setting Text below raises this again. The flag stops that nested call from
            // re-entering.
            if (_isUpdating)
                return;

            base.OnTextChanged(e);
            UpdateFormattedValue();
        }

        private void UpdateFormattedValue()
        {
            if (this.MaskedTextProvider != null)
            {
                // The display string holds the mask's literals and prompt characters, so Text
                // always shows the full layout.
                string formattedValue = this.MaskedTextProvider.ToDisplayString();
                if (this.Text != formattedValue)
                {
                    _isUpdating = true;
                    this.Text = formattedValue;
                    _isUpdating = false;
                }
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Ctrl+V
            if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
            {
                HandlePasteFromClipboard();
                e.Handled = true;
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }

        private void HandlePasteFromClipboard()
        {
            if (!System.Windows.Clipboard.ContainsText())
                return;

            string clipText = System.Windows.Clipboard.GetText();
            // Spaces are stripped as well and letters upper-cased. For example, "ab.123" becomes
            // "AB123", which holds a letter and so gets the CNPJ mask.
            string cleanText = Regex.Replace(clipText, @"[.,-/_ ]", string.Empty).ToUpper();

            bool isCnfjMaskValue = cleanText.Any(c => char.IsLetter(c));

            Mask = (isCnfjMaskValue || cleanText.Length > 11) ? CNPJ_MASK : CPF_MASK;

            // Text is assigned later through the dispatcher at Input priority, after this call
            // returns and the Mask change has been applied.
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                this.Text = cleanText;
            }), System.Windows.Threading.DispatcherPriority.Input);
        }
    }
}
