/*
 * A MahApps flyout menu that exposes three command slots as dependency properties: log out, open
 * online system, and about. A host can bind commands to these slots. The code-behind only
 * registers the properties and loads the XAML, and holds no command logic.
 */
using System.Windows;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace TalbeDex.UI.Windows.View.Controls {
	/// <summary>
	/// Interaction logic for MenuFlyoutControl.xaml
	/// </summary>
	public partial class MenuFlyoutControl : Flyout
	{
		/// <summary>
		/// The registered names must match the wrapper properties below. WPF bindings and XAML
		/// setters use the registered name and call SetValue directly, bypassing the wrappers.
		/// </summary>
		public static DependencyProperty LogOutClickCommandProperty =
			DependencyProperty.Register("LogOutClickCommand", typeof(ICommand), typeof(MenuFlyoutControl));

		public static DependencyProperty OpenOnlineSystemClickCommandProperty =
			DependencyProperty.Register("OpenOnlineSystemClickCommand", typeof(ICommand), typeof(MenuFlyoutControl));

		public static DependencyProperty AboutClickCommandProperty =
			DependencyProperty.Register("AboutClickCommand", typeof(ICommand), typeof(MenuFlyoutControl));

		public MenuFlyoutControl()
		{
			InitializeComponent();
		}

		public ICommand OpenOnlineSystemClickCommand {
			get { return (ICommand)GetValue(OpenOnlineSystemClickCommandProperty); }
			set { SetValue(OpenOnlineSystemClickCommandProperty, value); }
		}

		public ICommand AboutClickCommand{
			get { return (ICommand)GetValue(AboutClickCommandProperty); }
			set { SetValue(AboutClickCommandProperty, value); }
		}

		public ICommand LogOutClickCommand {
			get { return (ICommand)GetValue(LogOutClickCommandProperty); }
			set { SetValue(LogOutClickCommandProperty, value); }
		}
	}
}
