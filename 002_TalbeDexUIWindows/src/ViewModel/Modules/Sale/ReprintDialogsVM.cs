/*
 * Builds a reprint request for one stored transaction and answers the integrator's prompts while
 * the reprint runs. Create resolves a new instance from SimpleIoc and copies the TransactionMOD
 * into a TransactionDataDTO. GetIntegratorReceipt then maps that data into ReprintVoucherData and
 * runs ReprintVoucher off the calling thread. The Reporter it passes routes each state change to
 * OnStateChanged, which replies to confirmation and reprint-option prompts without asking the
 * user.
 */
using TalbeDex.Integrator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.ViewModel.Integrator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Sale
{
    /**
     * Helper class for Reprint dialog functionality & I/O
     */
    public class ReprintDialogsVM : ViewModelBase, IIntegratorStateListener
    {
        private IIntegrator _integrator;

        private TransactionDataDTO TransactionData { get; set; }
        public static ReprintDialogsVM Create(TransactionMOD transaction)
        {
            // GetInstanceWithoutCaching gives each call its own instance, so one reprint's
            // transaction data is not shared with another.
            var receiptsVM = SimpleIoc.Default.GetInstanceWithoutCaching<ReprintDialogsVM>();
            receiptsVM.Initialize(transaction);
            return receiptsVM;
        }

        public ReprintDialogsVM(IIntegrator integrator)
        {
            _integrator = integrator;
        }


        private void Initialize(TransactionMOD transaction)
        {
            TransactionData = new TransactionDataDTO();
            TransactionData.Update(transaction);
        }

        public virtual Task<IntegratorResult> GetIntegratorReceipt()
        {
            // The reporter is created before the task starts, so state callbacks come back to this
            // instance; the returned task yields the integrator's result from the inner Task.Run.
            var reporter = new Reporter((state) => OnStateChanged(state));

            return Task.Run(async () =>
            {
                var integratorReprintData = new ReprintVoucherData()
                {
                    ReferenceNumber = TransactionData.TransactionNumber,
                    Value = TransactionData.InterestValue,
                    Installments = TransactionData.InstallmentsNumber,
                    Acquirer = TransactionData.Acquirer,
                    Date = TransactionData.TransactionDate,
                    DocNumber = TransactionData.DocNumber
                };

                return await Task.Run(() => { return _integrator.ReprintVoucher(integratorReprintData, reporter); });
            });
        }

        public void OnStateChanged(IntegratorState state)
        {
            switch (state.State)
            {
                // Both confirmation states are answered at once with Notify, so the reprint goes
                // on without waiting for user input.
                case IntegratorStateEnum.AwaitingConfirmationOption:
                case IntegratorStateEnum.AwaitingUserConfirmation:
                    _integrator.Notify();
                    break;
                // When the terminal asks which voucher to reprint, option 1 (the merchant copy) is
                // always chosen; other states are ignored.
                case IntegratorStateEnum.AwaitingReprintOption:
                    _integrator.NotifyReprintOption(ReprintVoucherOptionEnum.Merchant);
                    break;
            }
        }
    }
}
