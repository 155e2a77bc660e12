/*
 * Checks pure helpers without a server: the query strings HttpHelper builds, compared pair by
 * pair; the date-range strings DateTimeHelper returns for each range value; model validation and
 * how its errors are shown; the email and receipt-digit checks; and how online sale values are
 * parsed. The tests that depend on culture switch CurrentCulture and put it back in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Properties;
using Xunit;

namespace TalbeDex.Tests.Rules
{
    /// <summary>
    /// The first commit's rules that the repositories and forms rest on: the query strings HttpHelper
    /// builds, the date ranges of the search filters, and the models' validation.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// The leading "?" is dropped before splitting, and empty pieces are skipped, so an empty
        /// query gives no pairs.
        /// </summary>
        static string[] Pairs(UriBuilder b) => b.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void Query_walks_nested_objects_and_lists_and_skips_nulls_and_ignored_members()
        {
            // RevenueREP sends a RevenueMOD as "dto": a list of models, a nested model, a bool, nulls
            // (ClientName, PaymentBrand, the config's Id) and ModelBase's [IgnoreProperty] members.
            var revenue = new RevenueMOD { Value = 150.5m, RevenueConfigMOD = new RevenueConfigMOD(3, "Consulta 1", 1, true), Date = "" };
            // The model starts with one installment, so index 0 exists without being added.
            revenue.Installments[0].Date = "05/03/2024";

            // The null between the two QueryObjects adds nothing, and "flag" still follows "dto".
            var uri = HttpHelper.BuildDefaultUri("local/v2/revenue", new QueryObject("dto", revenue), null, new QueryObject("flag", false));

            var pairs = Pairs(uri);
            // The credential pairs come first, and TakeWhile counts only that leading run, so the
            // expected list starts right after it.
            var credentials = pairs.TakeWhile(p => p.StartsWith("credentials.")).ToList();
            Assert.Contains(credentials, p => p.StartsWith("credentials.pcName="));
            // Null members are missing from the list while the empty Date appears as "dto.date=";
            // "/" is encoded as %2f and a space as "+".
            Assert.Equal(new[]
            {
                "dto.value=150.5", "dto.installmentNumber=1",
                "dto.installments[0].value=0", "dto.installments[0].date=05%2f03%2f2024", "dto.installments[0].installmentNumber=1",
                "dto.revenueConfigMOD.revenueCategory=3", "dto.revenueConfigMOD.description=Consulta+1",
                "dto.revenueConfigMOD.paymentAccountType=1", "dto.revenueConfigMOD.emitAutomatically=True",
                "dto.date=", "flag=False"
            }, pairs.Skip(credentials.Count));
            Assert.Equal(Settings.Default.Port, uri.Port);

            // A custom address carries no credentials; a bare list is keyed by its Parent.
            Assert.Equal("?ids[0]=3&ids[1]=7", HttpHelper.BuildCustomUri("x", "127.0.0.1", new QueryObject("ids", new List<int> { 3, 7 })).Query);
        }

        [Fact]
        public void Query_writes_dates_enums_guids_and_doubles_as_values_whatever_the_culture()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR"); // the merchants' machines
            try
            {
                var filter = new { When = new DateTime(2024, 3, 5, 14, 30, 0), Range = DateRangeEnum.Today, Id = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), Rate = 1.5 };
                // The date is written as day/month/year with a 24-hour time, the enum by its name,
                // and the double with a dot even though pt-BR uses a comma.
                Assert.Equal("?f.when=05%2f03%2f2024+14%3a30%3a00&f.range=Today&f.id=0f8fad5b-d9cb-469f-a165-70867728950e&f.rate=1.5",
                    HttpHelper.BuildCustomUri("x", "127.0.0.1", new QueryObject("f", filter)).Query);
                Assert.Equal("?rates[0]=1.5", HttpHelper.BuildCustomUri("x", "127.0.0.1", new QueryObject("rates", new List<double> { 1.5 })).Query);
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        /// <summary>
        /// The slashes are quoted so that no culture's date separator can replace them; for Today
        /// both halves carry today's date.
        /// </summary>
        static string Range(DateTime from, DateTime to) =>
            from.ToString("dd'/'MM'/'yyyy", CultureInfo.InvariantCulture) + " 00:00:00;" + to.ToString("dd'/'MM'/'yyyy", CultureInfo.InvariantCulture) + " 23:59:59";

        [Theory]
        [InlineData(DateRangeEnum.Today, 0, 0)]
        [InlineData(DateRangeEnum.Yesterday, -1, -1)]
        [InlineData(DateRangeEnum.Tomorrow, 1, 1)]
        [InlineData(DateRangeEnum.LastSevenDays, -7, 0)]
        [InlineData(DateRangeEnum.NextSevenDays, 0, 7)]
        public void Day_ranges_run_from_midnight_to_the_last_second(DateRangeEnum range, int fromDays, int toDays)
        {
            // LastSevenDays runs from seven days back to today, which is eight calendar days.
            Assert.Equal(Range(DateTime.Today.AddDays(fromDays), DateTime.Today.AddDays(toDays)), DateTimeHelper.CalculateDateTimeInterval(range));
        }

        [Theory]
        [InlineData(DateRangeEnum.LastMonth, -1)]
        [InlineData(DateRangeEnum.CurrentMonth, 0)]
        [InlineData(DateRangeEnum.NextMonth, 1)]
        public void Month_ranges_cover_the_whole_month(DateRangeEnum range, int months)
        {
            var m = DateTime.Today.AddMonths(months);
            // DaysInMonth gives the last day, for example 29 for February in a leap year and 28
            // otherwise.
            Assert.Equal(Range(new DateTime(m.Year, m.Month, 1), new DateTime(m.Year, m.Month, DateTime.DaysInMonth(m.Year, m.Month))),
                DateTimeHelper.CalculateDateTimeInterval(range));
        }

        [Fact]
        public void Models_validate_their_minimums_and_their_installments()
        {
            // [Min(0.01)] on the amount, [Min(0)] on the installment number (0 passes).
            var sale = new NewTransactionMOD { PaymentBrandDescription = "Visa", Type = "C", InstallmentValue = 10m };
            Assert.False(sale.Validate());
            // Value was left at zero, which fails the 0.01 minimum; an installment value of 10
            // does not count in its place.
            Assert.Equal(new[] { "MissingValue" }, sale.Errors.Select(e => e.ErrorMessage));
            Assert.Equal("", sale["Value"]); // errors stay hidden while no view listens
            sale.Value = 0.01m;
            Assert.True(sale.IsValid);

            // [RecursiveValidate]: the revenue is valid only while each installment is.
            var revenue = new RevenueMOD { RevenueConfigMOD = new RevenueConfigMOD(), Value = 100m };
            var installment = revenue.Installments[0];
            installment.Date = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            // A valid date alone is not enough, because the installment's zero value fails its own
            // minimum.
            Assert.False(revenue.IsValid); // the installment has no value yet
            installment.Value = 100m;
            Assert.True(revenue.IsValid);
            installment.Value = 0m;
            Assert.False(revenue.IsValid);
            // The failure is reported on the revenue's Installments member, not on the
            // installment's Value.
            Assert.Equal(new[] { "Installments" }, revenue.Errors.SelectMany(e => e.MemberNames));
        }

        [Fact]
        public void Models_clear_their_errors_before_a_view_listens()
        {
            var revenue = new RevenueMOD();
            revenue.ClearInvalid();
            // ClearInvalid leaves PreventShowErrors set, so errors stay hidden until a view asks
            // for them.
            Assert.True(revenue.PreventShowErrors);
        }

        [Fact]
        public void Emails_and_receipt_digits_are_read_whole()
        {
            Assert.Equal(ValidationResult.Success, ValidationHelper.IsEmail("Ana.Lima@Example.COM"));
            // A display-name form around an address is rejected; only a bare address passes.
            Assert.NotEqual(ValidationResult.Success, ValidationHelper.IsEmail("Ana <ana@example.com>"));

            Assert.Equal("5678", Regex.Match("VISA ************5678", ValidationHelper.LastFourDigitsFromReceiptRegex).Groups[1].Value);
            // Two receipt layouts with different padding and separators both yield four digits in
            // group 1.
            Assert.Equal("1234", Regex.Match("          123456-1234-12/34", ValidationHelper.LastFourDigitsFromReceiptRegex).Groups[1].Value);
        }

        [Fact]
        public void Online_sale_values_are_read_on_any_culture()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var receipt = new EcommercePrintReceiptMOD { InstallmentsNumber = "3", InstallmentValue = "12.50", TransactionValue = "37.50" };
                var data = new TransactionDataDTO(new EcommerceReturnMOD { Receipt = receipt });
                // Under en-US, the dot-decimal strings give 12.50 and 37.50.
                Assert.Equal(new[] { 12.50m, 37.50m }, new[] { data.InstallmentValue, data.TransactionValue });
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }
}
