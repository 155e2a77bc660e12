using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// The payment brands known to the application, from PaymentBrandEnum, split by its IsDebit
    /// attribute. PIX is left out: it is offered as a payment option of its own.
    /// </summary>
    public static class PaymentBrandEnumHelper
    {
        /// <summary>
        /// Every brand not marked IsDebit(true), typed as credit.
        /// </summary>
        public static List<PaymentBrandInstallmentsMOD> getCreditPaymentBrands()
        {
            return getPaymentBrands(false, PaymentBrandTypeEnum.CREDIT);
        }

        /// <summary>
        /// The brands marked IsDebit(true), typed as debit.
        /// </summary>
        public static List<PaymentBrandInstallmentsMOD> getDebitPaymentBrands()
        {
            return getPaymentBrands(true, PaymentBrandTypeEnum.DEBIT);
        }

        /// <summary>
        /// PaymentBrandDescription holds the enum name, as the server's brand lists do, and Type the
        /// code of the given type, so isCredit and isDebit work on the result.
        /// </summary>
        private static List<PaymentBrandInstallmentsMOD> getPaymentBrands(bool debit, PaymentBrandTypeEnum type)
        {
            var typeCode = type.GetAttributeValue<PaymentBrandTypeAttribute, String>(attribute => attribute.Type);

            return Enum.GetValues(typeof(PaymentBrandEnum)).Cast<PaymentBrandEnum>()
                .Where(brand => brand != PaymentBrandEnum.PIX)
                .Where(brand => brand.GetAttributeValue<IsDebit, Boolean>(attribute => attribute.Debit) == debit)
                .Select(brand => new PaymentBrandInstallmentsMOD
                {
                    PaymentBrandDescription = brand.ToString(),
                    PaymentBrandDescriptionForView = brand.ToString().Replace('_', ' '),
                    Type = typeCode,
                    IsEcommerce = false
                })
                .ToList();
        }
    }
}
