/*
 * Pairs a menu header text with a command that runs the given navigation action, and MainVM's
 * BuildPagesList creates one for each menu entry.
 */
using TalbeDex.UI.Windows.Helper;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Main
{
    public class NavigatePage
    {
        public NavigatePage(string header, Action action)
        {
            HeaderName = header;
            ChangePageCommand = new Command(action);
        }

        public string HeaderName { get; set; }
        public ICommand ChangePageCommand { get; set; }
    }
}
