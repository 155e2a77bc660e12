/*
 * Filters key presses before the base currency text box handles them. A read-only box swallows
 * every key. Digit keys are swallowed once the number's text reaches MaxLength. Minus keys are
 * swallowed unless AllowNegatives is true.
 */
using System.Windows;
using System.Windows.Input;
using CurrencyTextBoxControl;

namespace TalbeDex.UI.Windows.View.Controls.CurrencyTextBox
{
    internal class CurrencyTextBoxExtended : CurrencyTextBoxControl.CurrencyTextBox
    {
        #region Public fields

        public static readonly DependencyProperty AllowNegativesProperty =
            DependencyProperty.Register("AllowNegatives", typeof(bool), typeof(CurrencyTextBoxExtended));

        #endregion

        #region Public methods
        public CurrencyTextBoxExtended() : base()
        {
            // Default limit. The key handler compares it with the length of Number's string form,
            // not with Text.
            this.MaxLength = 15;
        }

        public bool AllowNegatives
        {
            get { return (bool)GetValue(AllowNegativesProperty); }
            set { SetValue(AllowNegativesProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            // The filtering starts only once the template is applied, because that is when this
            // handler is attached.
            this.PreviewKeyDown += TextBoxPreviewKeyDown;

            base.OnApplyTemplate();
        }
        #endregion

        #region Private Methods
        private void TextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // There is no return here, but the checks below can only set Handled to true, so a
            // read-only box still blocks every key.
            if (IsReadOnly)
            {
                e.Handled = true;
            }

            if (MaxLength > 0)
            {
                if (IsNumericKey(e.Key))
                {
                    // With MaxLength 15 and a 15-character number string, a digit key is
                    // swallowed. Backspace and other non-digit keys still pass.
                    if (Number.ToString().Length >= MaxLength)
                    {
                        e.Handled = true;
                    }
                }
            }

            if (IsMinusKey(e) && !AllowNegatives)
            {
                e.Handled = true;
            }
        }

        private static bool IsMinusKey(KeyEventArgs e)
        {
            // Subtract is the numeric keypad minus and OemMinus is the main keyboard minus.
            return e.Key == Key.Subtract || e.Key == Key.OemMinus;
        }

        private bool IsNumericKey(Key key)
        {
            return (key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9);
        }
        #endregion
    }
}
