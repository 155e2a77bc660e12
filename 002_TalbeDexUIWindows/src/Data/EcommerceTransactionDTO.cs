/*
 * Flattens a sale and the card and recurrence details typed for it into the mostly string-valued
 * fields of an ecommerce transaction. The constructor sets defaults. Update(NewTransactionMOD)
 * copies the amount, plan and installments. Update(EcommerceAttributesMOD, bool) copies the card
 * data and reformats its dates. Call order matters: the recurrence branch writes "r" into
 * Installments, so the card update must run after the sale update for that marker to survive.
 */
using TalbeDex.UI.Windows.Domain.Model;
using Newtonsoft.Json;
using System;

namespace TalbeDex.UI.Windows.Data
{
    public class EcommerceTransactionDTO
    {
        public string NameFromCard { get; set; }

        public string CardNumber { get; set; }

        public string CardSecurityCode { get; set; }

        public string RecurrenceType { get; set; }

        public string DaysBetweenRecurrences { get; set; }

        public string RecurrenceExpirationDate { get; set; }

        public string ClientDocument { get; set; }

        public string ClientPhone { get; set; }

        public string CardExpirationDate { get; set; }

        public string Type { get; set; }

        public string Installments { get; set; }

        public decimal Value { get; set; }

        public string Service { get; set; }

        public string PlanPaymentBrandAcquirerTechnology { get; set; }

        public string PaymentBrandDescription { get; set; }

        public string Risky { get; set; }

        public string TargeSuccess { get; set; }

        public string SecurityCodeStatus { get; set; }

        /// <summary>
        /// Type starts as "C" and both flags as the text "false"; bool.ToString gives "False", so
        /// ToLower is what makes them lowercase.
        /// </summary>
        public EcommerceTransactionDTO()
        {
            Type = "C";
            TargeSuccess = false.ToString().ToLower();
            Risky = false.ToString().ToLower();
        }

        /// <summary>
        /// InstallmentNumber is stored as its decimal text, e.g. 3 becomes "3", and CppbatId fills
        /// PlanPaymentBrandAcquirerTechnology.
        /// </summary>
        public void Update(NewTransactionMOD newTransactionMOD)
        {
            Value = newTransactionMOD.Value;
            PlanPaymentBrandAcquirerTechnology = newTransactionMOD.CppbatId;
            PaymentBrandDescription = newTransactionMOD.PaymentBrandDescription;
            Installments = newTransactionMOD.InstallmentNumber.ToString();
        }

        /// <summary>
        /// The card expiration must have at least four characters: "1227" becomes "12/2027" by
        /// inserting the separator and the fixed "20" century. RecurrenceAttributesMOD is read for
        /// Service even when isRecurrence is false, so it must not be null.
        /// </summary>
        public void Update(EcommerceAttributesMOD ecommerceAttributesMOD, bool isRecurrence)
        {
            string separator = "/";
            string century = "20";
            string date = ecommerceAttributesMOD.CardExpirationDate;

            CardExpirationDate = date.Substring(0, 2) + separator + century + date.Substring(2, 2);
            // A null Cvv is sent as an empty string instead of being left null.
            CardSecurityCode = ecommerceAttributesMOD.Cvv == null ? "" : ecommerceAttributesMOD.Cvv;
            CardNumber = ecommerceAttributesMOD.CardNumber;
            NameFromCard = ecommerceAttributesMOD.CardName;
            Service = ecommerceAttributesMOD.RecurrenceAttributesMOD.Service;

            // CvvInexistent wins when both flags are set; with neither, SecurityCodeStatus keeps
            // whatever value it had before.
            if (ecommerceAttributesMOD.CvvInexistent)
            {
                SecurityCodeStatus = "I";
            }
            else if (ecommerceAttributesMOD.CvvUnreadable)
            {
                SecurityCodeStatus = "U";
            }

            if (isRecurrence)
            {
                Installments = "r";
                date = ecommerceAttributesMOD.RecurrenceAttributesMOD.ExpirationDate;
                // The recurrence expiration needs six characters, e.g. "311225" becomes
                // "31/12/2025".
                RecurrenceExpirationDate = date.Substring(0, 2) + separator + date.Substring(2, 2) + separator + century + date.Substring(4, 2);
                RecurrenceType = ecommerceAttributesMOD.RecurrenceAttributesMOD.RecurrenceType.ToString();
                DaysBetweenRecurrences = ecommerceAttributesMOD.RecurrenceAttributesMOD.DaysBetweenRecurrences.ToString();
            }
        }

    }
}
