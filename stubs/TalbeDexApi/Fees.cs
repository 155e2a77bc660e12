// Stands in for the back end's plan-fee computation (getPlanFees): each brand's installments for
// the value sent, from the brand table of merchant.json.
using System.Globalization;
using System.Text.Json.Nodes;

namespace TalbeDexApi
{
    public static class Fees
    {
        /// <summary>What the customer pays in total for value in the given number of installments of this brand.</summary>
        public static decimal Total(JsonObject brand, decimal value, int installments)
        {
            int free = (int)brand["InterestFreeInstallments"];
            decimal rate = (decimal)brand["MonthlyInterest"] / 100m;
            if (installments <= free || rate == 0)
                return value;
            double installment = (double)value * (double)rate / (1 - Math.Pow(1 + (double)rate, -installments));
            return Math.Round((decimal)installment * installments, 2);
        }

        public static JsonObject Installment(JsonObject brand, decimal value, int installmentNumber, bool recurrence = false)
        {
            decimal total = Total(brand, value, installmentNumber);
            decimal each = Math.Round(total / Math.Max(installmentNumber, 1), 2); // the recurrence installment is number 0
            return new JsonObject
            {
                ["Value"] = each,
                ["RawValue"] = each.ToString(CultureInfo.InvariantCulture),
                ["Tax"] = installmentNumber <= (int)brand["InterestFreeInstallments"] ? "0" : ((decimal)brand["MonthlyInterest"]).ToString(CultureInfo.InvariantCulture),
                ["CustomerInterest"] = total - value,
                ["InstallmentNumber"] = installmentNumber,
                ["IsRecurrence"] = recurrence,
                ["AcquirerId"] = (string)brand["AcquirerId"],
                ["CppbatId"] = (string)brand["CppbatId"]
            };
        }

        public static JsonObject BrandInstallments(JsonObject brand, decimal value)
        {
            int max = brand["Type"]?.GetValue<string>() == "D" ? 1 : (int)brand["MaxInstallments"];
            decimal fee = (decimal)brand["MerchantFee"] / 100m;
            var installments = new JsonArray();
            var receipts = new JsonArray();
            for (int installmentNumber = 1; installmentNumber <= max; installmentNumber++)
            {
                installments.Add(Installment(brand, value, installmentNumber));
                receipts.Add(Math.Round(value * (1 - fee) / installmentNumber, 2));
            }
            bool recurrence = (bool?)brand["RecurrenceEnabled"] ?? false;
            return new JsonObject
            {
                ["PaymentBrandDescription"] = (string)brand["PaymentBrandDescription"],
                ["PaymentBrandDescriptionForView"] = (string)brand["PaymentBrandDescriptionForView"],
                ["Type"] = (string)brand["Type"],
                ["CppbatId"] = (string)brand["CppbatId"],
                ["AcquirerId"] = (string)brand["AcquirerId"],
                ["PvBillName"] = (string)brand["PvBillName"],
                ["Receipts"] = receipts,
                ["Installments"] = installments,
                ["RecurrenceEnabled"] = recurrence,
                ["RecurrenceInstallment"] = recurrence ? Installment(brand, value, 0, true) : null
            };
        }

        public static JsonObject PlanFees(Store store, decimal value)
        {
            var pinpad = new JsonArray();
            var ecommerce = new JsonArray();
            foreach (var brand in store.Config["brands"].AsArray().Select(node => node.AsObject()))
            {
                if ((bool?)brand["Pinpad"] ?? true)
                    pinpad.Add(BrandInstallments(brand, value));
                if ((bool?)brand["Ecommerce"] ?? false)
                    ecommerce.Add(BrandInstallments(brand, value));
            }
            var plan = store.Config["planFees"].AsObject();
            return new JsonObject
            {
                ["PinpadDto"] = pinpad,
                ["EcommerceDto"] = ecommerce,
                ["CurrencyRate"] = (string)plan["CurrencyRate"],
                ["CurrencyTax"] = (string)plan["CurrencyTax"],
                ["CatastropheModeOn"] = (string)plan["CatastropheModeOn"],
                ["CatastropheURL"] = (string)plan["CatastropheURL"]
            };
        }
    }
}
