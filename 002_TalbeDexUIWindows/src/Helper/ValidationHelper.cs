using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Input;
using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Validation Helper class.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// Definition of max string length based on sql default field size.
        /// </summary>
        public static int STRING_MAX_LENGTH = 300;

        /// <summary>
        /// Regex to validate inputs that have only numbers.
        /// </summary>
        public const string NumberRegex = @"^\d{1,9}$";

        /// <summary>
        /// Regex to validate any character.
        /// </summary>
        public const string AnyCharRegex = @".+";

        /// <summary>
        /// Regex to validate digits.
        /// </summary>
        public const string DigitsRegex = @"^\d+$";

        /// <summary>
        /// Regex to validate card number.
        /// </summary>
        public const string CardNumberRegex = @"^\d{13,19}$";

        /// <summary>
        /// Regex to validate card security code.
        /// </summary>
        public const string CvvRegex = @"^\d{3,4}$";

        /// <summary>
        /// RegEx to validate last four digits of a card.
        /// </summary>
        public const string LastFourRegex = @"^\d{4}$";

        /// <summary>
        /// Regex to validate expiration date.
        /// </summary>
        public const string ExpirationDateRegex = @"^(0[1-9]|1[0-2])\d{2}$";
        /// <summary>
        /// Regex to validate expiration date.
        /// </summary>
        public const string RecurrenceExpirationDateRegex = @"^(0[1-9]|1[0-9]|2[0-9]|3[0-1])(0[1-9]|1[0-2])\d{2}$";

        /// <summary>
        /// Regex to validate email.
        /// </summary>
        public const string EmailRegex = @"^([0-9A-Za-z\._\-+])+@(([0-9A-Za-z\-]+[\.])+)([A-Za-z]+)$";

        /// <summary>
        /// Regex to validate home phone number.
        /// </summary>
        public const string HomePhoneNumberRegex = @"^\(\d{2}\) ?(?:(2|3|4|5)\d{3}\-\d{4})$";

        /// <summary>
        /// Regex to validate cell phone number.
        /// </summary>
        public const string CellPhoneNumberRegex = @"^\(\d{2}\) ?(?:((5|6|7|8)\d{3}\-\d{4}|(9\d{3}\-\d{4,5})|(9\d{4}\-\d{4})))$";

        /// <summary>
        /// Regex to validate name of person.
        /// </summary>
        public const string NamePersonRegex = @"^[0-9A-Za-záéíóúÁÉÍÓÚàèìòùÀÈÌÒÙâêîôûÂÊÎÔÛãõÃÕçÇäëïöüÄËÏÖÜ\(\) &!#%@$+',-.]+$";

        /// <summary>
        /// Regex to remove or deny string with spaces at the beginning or at the end.
        /// </summary>
        public const string SpacesRegex = @"^\s|\s$";

        /// <summary>
        /// Regex to remove or deny string with any space.
        /// </summary>
        public const string SpaceRegex = @"\s";

        /// <summary>
        /// Regex to identify invalid characters.
        /// </summary>
        public const string SpecialCharactersRegex = "[^ 0-9a-zA-ZáéíóúÁÉÍÓÚâêîôûÂÊÎÔÛãõÃÕçÇäëïöüÄËÏÖÜ&!()%\\._:\\-]";

        /// <summary>
        /// RegEx to extract client name from payment receipt.
        /// </summary>
        public const string ClientNameFromReceiptRegex = @"TRANSACAO AUTORIZADA COM SENHA\s*(.*?)\s{2,}";

        /// <summary>
        /// RegEx to extract last four digits from payment receipt.
        /// </summary>
        public const string LastFourDigitsFromReceiptRegex = @"\d*(?:\*+|\-)(\d{4})";

        /// <summary>
        /// Regex to identify valid inputs for cnpj.
        /// </summary>
        public const string CnpjInputRegex = "^[A-Z0-9]{12}[0-9]{2}$";

        /// <summary>
        /// Regex to identify valid characters for cnpj.
        /// Uses asterisk because there could be one or more occurrences.
        /// </summary>
        public const string CnpjCharactersRegex = "^[A-Z0-9]*$";

        /// <summary>
        /// Validate default input values.
        /// </summary>
        /// <param name="input">Input to be validated.</param>
        /// <returns>True if input is valid.</returns>
        public static bool IsValid(string input)
        {
            // Null counts as valid here; only strings longer than STRING_MAX_LENGTH fail.
            if (null != input)
            {
                if (input.Length > STRING_MAX_LENGTH)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Check if string is empty.
        /// </summary>
        /// <param name="input"></param>
        /// <returns>True if it is empty.</returns>
        public static bool IsEmptyOrVoid(string input)
        {
            // Text over the length limit counts as not empty, so callers go on to their own checks
            // and reject it there.
            if (!IsValid(input))
                return false;

            if (input == null)
                return true;

            if (input == string.Empty)
                return true;

            return false;
        }

        /// <summary>
        /// Validate number.
        /// </summary>
        /// <param name="number">Number to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static bool IsNumber(string number)
        {
            if (IsEmptyOrVoid(number))
                return false;

            if (Regex.IsMatch(number, NumberRegex))
                return true;

            return false;
        }

        /// <summary>
        /// Validate date.
        /// </summary>
        /// <param name="monthStr">Month to be validated (1 to 12).</param>
        /// <param name="yearStr">Year to be validated (greater than today).</param>
        /// <returns>True on success, false otherwise.</returns>
        public static bool IsDateAfterToday(string monthStr, string yearStr)
        {
            // A two-digit year is read as 20yy, e.g. "27" becomes 2027. Non-numeric input throws
            // FormatException.
            long year = Convert.ToInt32(yearStr) + 2000;
            int month = Convert.ToInt32(monthStr);

            if (year > DateTime.Today.Year)
                return true;

            // The current month still counts as valid, so a card ending this month passes.
            if (year == DateTime.Today.Year)
                return (month >= DateTime.Today.Month);

            return false;
        }

        /// <summary>
        /// Validate date.
        /// </summary>
        /// <param name="dayStr">Day to be validated (1 to 31).</param>
        /// <param name="monthStr">Month to be validated (1 to 12).</param>
        /// <param name="yearStr">Year to be validated (greater than today).</param>
        /// <returns>True on success, false otherwise.</returns>
        public static bool IsDateAfterToday(string dayStr, string monthStr, string yearStr)
        {
            long year = Convert.ToInt32(yearStr) + 2000;
            int month = Convert.ToInt32(monthStr);
            int day = Convert.ToInt32(dayStr);
            // Unlike the month-year overload, today's date fails; only a later day in the current
            // month passes.
            if (year > DateTime.Today.Year)
                return true;

            if (year == DateTime.Today.Year)
            {
                if (month > DateTime.Today.Month)
                    return true;

                if (month == DateTime.Today.Month)
                {
                    if (day > DateTime.Today.Day)
                        return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Validate digits.
        /// </summary>
        /// <param name="number">Digits to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static bool IsOnlyDigits(string number)
        {
            if (IsEmptyOrVoid(number))
                return false;

            if (Regex.IsMatch(number, DigitsRegex))
                return true;

            return false;
        }

        /// <summary>
        /// Check cpf with DVs.
        /// </summary>
        /// <param name="cpf">String of cpf number.</param>
        /// <returns>If it is valid or not.</returns>
        public static bool IsCPFbool(string cpf)
        {
            const int length = 11;

            if (cpf.Length != length)
                return false;

            if (!IsOnlyDigits(cpf))
                return false;

            // One digit repeated, as all zeros, is rejected explicitly because its check digits
            // work out as valid.
            if (cpf.Equals(new string(cpf[0], length)))
                return false;

            decimal tot;
            var mod = new decimal(length);
            int i;

            tot = 0;
            // First check digit: the first 9 digits are weighted 10 down to 2. Sum mod 11 below 2
            // gives 0, otherwise 11 minus the remainder.
            for (i = 0; i < length - 2; i++)
            {
                tot += Convert.ToDecimal(cpf[i] - '0') * (new decimal((length - 1)) - i);
            }

            decimal divR = tot % mod;
            string dg1;
            if (divR < 2)
            {
                dg1 = "0";
            }
            else
            {
                // mod - divR is at most 9 here, because divR is at least 2, so dg1 is always a
                // single character.
                dg1 = Convert.ToString(mod - divR);
            }

            tot = 0;
            // Second check digit: the first 10 digits, including the first check digit, are
            // weighted 11 down to 2.
            for (i = 0; i < length - 1; i++)
            {
                tot += Convert.ToDecimal(cpf[i] - '0') * (new decimal(length) - i);
            }

            divR = tot % mod;
            string dg2;
            if (divR < 2)
            {
                dg2 = "0";
            }
            else
            {
                dg2 = Convert.ToString(mod - divR);
            }

            return ((cpf[length - 2] == dg1[0]) && (cpf[length - 1] == dg2[0]));
        }

        /// <summary>
        /// Check cnpj with DVs.
        /// </summary>
        /// <param name="cnpj">String of cnpj number.</param>
        /// <returns>If it is valid or not.</returns>
        public static bool IsCNPJbool(string cnpj)
        {
            const int length = 14;

            // The first 12 characters may be uppercase letters or digits, and the last two must be
            // digits. A lowercase value fails here, before ToUpper is used.
            if (!Regex.IsMatch(cnpj, CnpjInputRegex))
                return false;

            decimal tot;
            var mod = new decimal(11);
            int i;

            tot = 0;
            // First check digit: weights 5,4,3,2 then 9 down to 2 over the first 12 characters.
            long pos = 5;
            for (i = 0; i < length - 2; i++)
            {
                if (i == 4)
                {
                    pos = 9;
                }

                tot += Convert.ToDecimal(GetCnpjCharValue(cnpj[i])) * pos;
                pos--;
            }
            var divR = tot % mod;
            string dg1;
            if (divR < 2)
            {
                dg1 = "0";
            }
            else
            {
                dg1 = Convert.ToString(mod - (divR));
            }

            tot = 0;
            // Second check digit: weights 6,5,4,3,2 then 9 down to 2 over the first 13 characters.
            pos = 6;
            for (i = 0; i < length - 1; i++)
            {
                if (i == 5)
                {
                    pos = 9;
                }

                tot += Convert.ToDecimal(GetCnpjCharValue(cnpj[i])) * pos;
                pos--;
            }
            divR = tot % mod;
            string dg2;
            if (divR < 2)
            {
                dg2 = "0";
            }
            else
            {

                dg2 = Convert.ToString(mod - divR);
            }

            return (cnpj[length - 2] == dg1[0]) && (cnpj[length - 1] == dg2[0]);
        }

        private static int GetCnpjCharValue(char c)
        {
            // A character's value is its code minus '0', so digits give 0-9 and 'A' gives 17.
            return char.ToUpper(c) - '0';
        }

        /// <summary>
        /// Filter input with only the specified range of numbers.
        /// </summary>
        /// <param name="key">Key pressed.</param>
        /// <returns>True if number is valid.</returns>
        public static bool IsNumericKey(Key key)
        {
            // No SHIFT key (Zero, one.. nine)
            // Teclado numérico KeyPad (0, 1... 9)
            return (key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9);
        }

        /// <summary>
        /// Filter input with only the specified range of numbers.
        /// </summary>
        /// <param name="key">Key pressed.</param>
        /// <returns>True if number is valid.</returns>
        public static bool IsNumericOrClearKey(Key key)
        {
            // In addition to deal with numeric key,
            // enable to delete or backspace the input box.
            return IsNumericKey(key) || (key == Key.Back) || (key == Key.Delete);
        }

        /// <summary>
        /// Validate card number.
        /// </summary>
        /// <param name="cardNumber">Card number to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsCardNumber(string cardNumber)
        {
            if (IsEmptyOrVoid(cardNumber))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidCardnumber));

            // 13 to 19 digits, with a valid Luhn check digit.
            if (Regex.IsMatch(cardNumber, CardNumberRegex) && cardNumber.LuhnCheck())
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidCardnumber));
        }

        /// <summary>
        /// Validate card number.
        /// </summary>
        /// <param name="cardNumber">Card number to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsCardNumberOrEmpty(string cardNumber)
        {
            if (IsEmptyOrVoid(cardNumber))
                return ValidationResult.Success;

            return IsCardNumber(cardNumber);
        }

        /// <summary>
        /// Validate card security code (CVV2).
        /// </summary>
        /// <param name="cvv">Card security code to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsCvv(string cvv)
        {
            if (IsEmptyOrVoid(cvv))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidSecurityCode));

            if (Regex.IsMatch(cvv, CvvRegex))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidSecurityCode));
        }

        /// <summary>
        /// Validate card security code (CVV2).
        /// </summary>
        /// <param name="cvv">Card security code to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsCvvOrEmpty(string cvv)
        {
            if (IsEmptyOrVoid(cvv))
                return ValidationResult.Success;

            return IsCvv(cvv);
        }

        /// <summary>
        /// Validate card last four digits.
        /// </summary>
        /// <param name="lastFour">Card Last Four digits.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsLastFour(string lastFour)
        {
            if (IsEmptyOrVoid(lastFour))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidLastFour));

            if (Regex.IsMatch(lastFour, LastFourRegex))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidLastFour));
        }

        /// <summary>
        /// Validate card last four digits.
        /// </summary>
        /// <param name="lastFour">Card Last Four digits.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsLastFourOrEmpty(string lastFour)
        {
            if (IsEmptyOrVoid(lastFour))
                return ValidationResult.Success;

            return IsLastFour(lastFour);
        }

        /// <summary>
        /// Validate card expiration date.
        /// </summary>
        /// <param name="date">Expiration date to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsExpirationDate(string date)
        {
            if (IsEmptyOrVoid(date))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidExpirationDate));

            // Input is MMYY, e.g. "0827" is checked as month 08, year 2027.
            if (Regex.IsMatch(date, ExpirationDateRegex) && IsDateAfterToday(date.Substring(0, 2), date.Substring(2, 2)))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidExpirationDate));
        }

        /// <summary>
        /// Validate card expiration date.
        /// </summary>
        /// <param name="date">Expiration date to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsExpirationDateOrEmpty(string date)
        {
            if (IsEmptyOrVoid(date))
                return ValidationResult.Success;

            return IsExpirationDate(date);
        }

        /// <summary>
        /// Validate recurrence expiration date.
        /// </summary>
        /// <param name="date">Expiration date to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsRecurrenceExpirationDate(string date)
        {
            if (IsEmptyOrVoid(date))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidRecurrenceExpirationDate));

            // Input is DDMMYY, e.g. "150327" means 15 March 2027. The pattern allows days 01-31 in
            // any month.
            if (Regex.IsMatch(date, RecurrenceExpirationDateRegex)
                && IsDateAfterToday(date.Substring(0, 2), date.Substring(2, 2), date.Substring(4, 2))
                )
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidRecurrenceExpirationDate));
        }

        /// <summary>
        /// Validate recurrence type.
        /// </summary>
        /// <param name="type">Recurrence type to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsRecurrenceType(string type)
        {
            RecurrenceType outType;
            // Enum.TryParse also accepts numeric strings, so the result must be a defined member.
            if (Enum.TryParse(type, out outType) && Enum.IsDefined(typeof(RecurrenceType), outType))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidRecurrenceType));
        }

        /// <summary>
        /// Validate email.
        /// </summary>
        /// <param name="email">Email to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsEmail(string email)
        {
            if (IsEmptyOrVoid(email))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidEmail));

            if (Regex.IsMatch(email, EmailRegex))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidEmail));
        }

        /// <summary>
        /// Validate email.
        /// </summary>
        /// <param name="email">Email to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsEmailOrEmpty(string email)
        {
            if (IsEmptyOrVoid(email))
                return ValidationResult.Success;

            return IsEmail(email);
        }

        /// <summary>
        /// Validate pass.
        /// </summary>
        /// <param name="pass">Password to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsPassword(string pass)
        {
            if (IsEmptyOrVoid(pass))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidPassword));

            // After the empty check, length is the only rule a password has to meet.
            if (IsValid(pass))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidPassword));
        }

        /// <summary>
        /// Validate phone number.
        /// </summary>
        /// <param name="phone">Phone number to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsPhoneNumber(string phone)
        {
            if (IsEmptyOrVoid(phone))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidPhoneNumber));

            // Input has to include the mask: "(dd) " followed by the number with its hyphen.
            if (Regex.IsMatch(phone, HomePhoneNumberRegex) || Regex.IsMatch(phone, CellPhoneNumberRegex))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidPhoneNumber));
        }

        /// <summary>
        /// Validate phone number.
        /// </summary>
        /// <param name="phone">Phone number to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsPhoneNumberOrEmpty(string phone)
        {
            if (IsEmptyOrVoid(phone))
                return ValidationResult.Success;

            return IsPhoneNumber(phone);
        }

        /// <summary>
        /// Validate CPF.
        /// </summary>
        /// <param name="cpf">CPF to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsCPF(string cpf)
        {
            if (IsEmptyOrVoid(cpf))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidCPF));

            if (IsCPFbool(cpf))
                return ValidationResult.Success;
            else
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidCPF));
        }

        /// <summary>
        /// Validate CPF.
        /// </summary>
        /// <param name="cpf">CPF to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsCPFOrEmpty(string cpf)
        {
            if (IsEmptyOrVoid(cpf))
                return ValidationResult.Success;

            return IsCPF(cpf);
        }

        /// <summary>
        /// Validate Document (CPF or CNPJ).
        /// </summary>
        /// <param name="document">Document to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsDocument(string document)
        {
            if (IsEmptyOrVoid(document))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidDocument));

            // CNPJ is tried first; an 11-character input fails its 14-character pattern and then
            // falls through to the CPF check.
            if (IsCNPJbool(document) || IsCPFbool(document))
                return ValidationResult.Success;
            else
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidDocument));
        }

        /// <summary>
        /// Validate DocumentOrEmpty (CPF or CNPJ).
        /// </summary>
        /// <param name="document">Document to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsDocumentOrEmpty(string document)
        {
            if (IsEmptyOrVoid(document))
                return ValidationResult.Success;

            return IsDocument(document);
        }

        /// <summary>
        /// Validate name of person.
        /// </summary>
        /// <param name="name">Name to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsNamePerson(string name)
        {
            if (IsEmptyOrVoid(name))
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidName));

            // Leading or trailing whitespace is rejected here but allowed by the partial variant
            // below.
            if (Regex.IsMatch(name, NamePersonRegex) && !Regex.IsMatch(name, SpacesRegex))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidName));
        }

        /// <summary>
        /// Validate name of person.
        /// </summary>
        /// <param name="name">Name to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsNamePersonPartialOrEmpty(string name)
        {
            if (IsEmptyOrVoid(name) || Regex.IsMatch(name, NamePersonRegex))
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidName));
        }

        /// <summary>
        /// Validate client name from payment receipt.
        /// </summary>
        /// <param name="name">Name to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsClientnamePartialOrEmpty(string name)
        {
            // Empty passes; otherwise at least 3 characters are required.
            if (IsEmptyOrVoid(name) || name.Length >= 3)
                return ValidationResult.Success;

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidSearchName));
        }

        /// <summary>
        /// Validate name of person.
        /// </summary>
        /// <param name="name">Name to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsNamePersonOrEmpty(string name)
        {
            if (IsEmptyOrVoid(name))
                return ValidationResult.Success;

            return IsNamePerson(name);
        }

        /// <summary>
        /// Validate if value is a valid date.
        /// </summary>
        /// <param name="input">Value to be validated.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult IsDate(string input)
        {
            DateTime outDate;
            // Read in the fixed pattern the installment dates are written in, whatever the culture.
            if (DateTime.TryParseExact(input, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out outDate))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidDate));
        }

        /// <summary>
        /// Validar se a data de exclusão é dentro dos 15 dias última e do mesmo mês e ano de uso deste método.
        /// </summary>
        /// <param name="input">Valor.</param>
        /// <returns>Sucesso ou mensagem de erro.</returns>
        public static ValidationResult IsDateLast15DaysAndThisMonth(string input)
        {
            DateTime result;
            // Read in the fixed pattern the revenue date is written in, whatever the culture.
            if (DateTime.TryParseExact(input, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                DateTime now = DateTime.Now;
                if (result.CompareTo(now) <= 0)
                {
                    TimeSpan span = now - result;

                    // Span.Days counts whole days only, so anything under 16 full days passes. It
                    // must also be in the current month, so early in the month fewer than 15 days
                    // are allowed.
                    if (span.Days <= 15 && result.Month == now.Month && result.Year == now.Year)
                    {
                        return ValidationResult.Success;
                    }
                }
            }

            return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidDate));
        }

        /// <summary>
        /// Validate if RecurrenceType and DaysBetweenRecurrences is valid.
        /// </summary>
        /// <param name="value">Days between recurrences.</param>
        /// <param name="validationContext">validationContext.</param>
        /// <returns>True on success, false otherwise.</returns>
        public static ValidationResult ValidDaysBetweenRecurrences(object value, ValidationContext validationContext)
        {
            PropertyInfo recurrenceType = validationContext.ObjectType.GetProperty("RecurrenceType");

            if (recurrenceType == null)
            {
                return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.NullRecurrenceType));
            }

            // The property has to hold a boxed decimal; any other type throws InvalidCastException
            // on the cast.
            decimal type = (decimal)recurrenceType.GetValue(validationContext.ObjectInstance, null);
            const decimal RECURRENCE_TYPE_FLEXIBLE = 2;

            if (RECURRENCE_TYPE_FLEXIBLE == type)
            {
                // Only flexible recurrences need a positive gap; every other type passes whatever
                // the value.
                if ((decimal)value > 0)
                {
                    return ValidationResult.Success;
                }
                else
                    return new ValidationResult(TranslationHelper.GetUIString(MessagesEnum.InvalidDaysBetweenRecurrences));
            }

            return ValidationResult.Success;
        }
    }
}
