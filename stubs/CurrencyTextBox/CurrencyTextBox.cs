// Stand-in for the CurrencyTextBox package's CurrencyTextBoxControl.CurrencyTextBox: a TextBox
// that shows Number as currency; typed digits enter from the right (cents first), Backspace
// drops the last digit, '-' flips the sign.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CurrencyTextBoxControl
{
    public class CurrencyTextBox : TextBox
    {
        public static readonly DependencyProperty NumberProperty =
            DependencyProperty.Register("Number", typeof(decimal), typeof(CurrencyTextBox),
                new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((CurrencyTextBox)d).ShowNumber()));

        public CurrencyTextBox()
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            ShowNumber();
        }

        public decimal Number
        {
            get { return (decimal)GetValue(NumberProperty); }
            set { SetValue(NumberProperty, value); }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = true;
            if (IsReadOnly)
            {
                return;
            }
            foreach (char c in e.Text)
            {
                if (c >= '0' && c <= '9')
                {
                    decimal digit = (c - '0') / 100m;
                    Number = Number * 10 + (Number < 0 ? -digit : digit);
                }
                else if (c == '-')
                {
                    Number = -Number;
                }
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Back)
            {
                e.Handled = true;
                if (!IsReadOnly)
                {
                    Number = decimal.Truncate(Number * 10) / 100;
                }
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        private void ShowNumber()
        {
            Text = Number.ToString("C", CultureInfo.CurrentCulture);
            CaretIndex = Text.Length;
        }
    }
}
