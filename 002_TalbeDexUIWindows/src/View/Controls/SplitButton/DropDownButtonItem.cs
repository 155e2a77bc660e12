/*
 * A data item pairing a display title with the command a drop-down entry runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.View.Controls.SplitButton {

    public class  DropDownButtonItem
    {
        public string Title { get; set; }

        public ICommand Command { get; set; }
    }
}
