using MahApps.Metro.Controls.Dialogs;
using System;
using System.Windows;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Generic dialog showing the content bound to its data context.
    /// </summary>
    public class GenericDialog : CustomDialog
    {
        #region Constructors

        /// <summary>
        /// Constructor of GenericDialog, used to show a generic content inside a dialog.
        /// </summary>
        /// <param name="context">Data context of the dialog.</param>
        public GenericDialog(Object context = null)
        {
            // Add dictionary for specific button style
            ResourceDictionary dict = new ResourceDictionary();
            // This is a relative pack URI resolved against the application. The button styles
            // inside the dialog depend on this dictionary.
            dict.Source = new Uri("/View/Styles/CustomStyles/ButtonStyles.xaml", UriKind.Relative);
            base.Resources.MergedDictionaries.Add(dict);

            // The context may be null, and the content binds to whatever is passed here.
            this.DataContext = context;
        }

        #endregion Constructors
    }
}
