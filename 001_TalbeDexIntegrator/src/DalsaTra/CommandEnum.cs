/*
 * Numbers the interactive commands. 0–4 show or save, 11–16 remove or manage headers, 20–23 handle
 * confirmations and menus, and 29–42 collect values. Each remove code is its show code plus ten,
 * for example ShowMessageOperator 1 and RemoveMessageOperator 11.
 */
namespace TalbeDex.Integrator.DalsaTra
{
    public enum CommandEnum
    {
        SaveValue = 0,
        ShowMessageOperator = 1,
        ShowMessageClient = 2,
        ShowMessageBoth = 3,
        MenuTitle = 4,
        RemoveMessageOperator = 11,
        RemoveMessageClient = 12,
        RemoveMessageBoth = 13,
        RemoveMenuTitle = 14,
        ApplicationHeader = 15,
        RemoveApplicationHeader = 16,
        ShowMessageAwaitYesOrNoConfirmation = 20,
        MenuOptions = 21,
        ShowMessageAwaitKeyConfirmation = 22,
        InterruptCollectProcessConfirmation = 23,
        BackgroundCollectValue = 29,
        CollectSizeableValue = 30,
        CollectCheckNumber = 31,
        CollectCashValue = 34,
        CollectBarcode = 35,
        CollectMaskedSizeableValue = 41,
        IdentifiedMenuOptions = 42,
    }
}
