using System.Linq;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Class to check cards (debit and credit, including black).
    /// </summary>
    public static class Luhn
    {
        /// <summary>
        /// Do Luhn Check on a string.
        /// </summary>
        /// <param name="cardNumber">Card number to check.</param>
        /// <returns>True if valid.</returns>
        public static bool LuhnCheck(this string cardNumber)
        {
            // Each character becomes its offset from '0', so non-digit input gives wrong values
            // rather than an error.
            return LuhnCheck(cardNumber.Select(c => c - '0').ToArray());
        }

        /// <summary>
        /// Do Luhn Check on an array of int.
        /// </summary>
        /// <param name="digits">Digits as an array of int.</param>
        /// <returns>True if valid.</returns>
        private static bool LuhnCheck(this int[] digits)
        {
            return GetCheckValue(digits) == 0;
        }

        /// <summary>
        /// Effectivately do the Luhn Check.
        /// </summary>
        /// <param name="digits">Digits.</param>
        /// <returns>Return 0 if card is valid, otherwise return another number.</returns>
        private static int GetCheckValue(int[] digits)
        {
            // Doubles every second digit counting from the right end. 2*d%10 + d/5 equals the
            // digit sum of 2d, e.g. d=7: 4+1=5, matching 1+4.
            return digits.Select((d, i) => i % 2 == digits.Length % 2 ? 2 * d % 10 + d / 5 : d).Sum() % 10;
        }
    }
}
