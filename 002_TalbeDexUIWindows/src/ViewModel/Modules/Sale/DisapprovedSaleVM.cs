using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Navigation;
using System.Threading;
using System.Windows;
using TalbeDex.UI.Windows.Helper.Printer;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.UI.Windows.View.Modules.Sale.Steps;
using TalbeDex.UI.Windows.Helper.I18n;
using MahApps.Metro.Controls.Dialogs;
using TalbeDex.UI.Windows.Helper;
using GalaSoft.MvvmLight.Messaging;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.Integrator.Core.Helper;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    /// <summary>
    /// View Model created to control the structure of the SaleResultPage
    /// </summary>
    public sealed class DisapprovedSaleVM : SaleResultVM
    {
        /// <summary>
        /// Constructor for SaleResultPage controller
        /// </summary>
        public DisapprovedSaleVM(INavigationService navigationService, IPropertiesHelper propertiesHelper)
            : base(navigationService, propertiesHelper)
        {
        }

        /// <summary>
        /// Gets the page type
        /// </summary>
        public override NavigationPageType PageType
        {
            get
            {
                return NavigationPageType.Common;
            }
        }

        /// <summary>
        /// Gets or sets the error message if the sale was not approved by the POS
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Runs the base initialization first and then replaces the raw error text with its
        /// translated UI string.
        /// </summary>
        private void Initialize(TransactionDataDTO transactionData, CancellationTokenSource awaitAckTokenSource, string errorMsg)
        {
            Initialize(transactionData, awaitAckTokenSource);
            ErrorMessage = TranslationHelper.GetUIString(errorMsg);
        }

        /// <summary>
        /// Performs some actions when the navigation occurs
        /// </summary>
        /// <param name="parameter">Parameter sent to the page</param>
        public override void OnNavigatedTo(object parameter = null)
        {
            // The navigation parameter must be a SaleResultNavigationDTO; any other value, or
            // null, leads to a NullReferenceException on the next line.
            SaleResultNavigationDTO saleResultDTO = parameter as SaleResultNavigationDTO;
            Initialize(saleResultDTO.TransactionData, saleResultDTO.CancellationTokenSource, saleResultDTO.ErrorMsg);
        }
    }
}
