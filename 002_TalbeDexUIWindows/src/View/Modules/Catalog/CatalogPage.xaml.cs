/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
namespace TalbeDex.UI.Windows.View.Modules.Catalog
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CatalogPage.xaml
    /// </summary>
    public partial class CatalogPage : UserControl
    {
        public CatalogPage()
        {
            InitializeComponent();
        }
    }
}
