/*
 * Edits printer, receipt and boot-on-startup settings by copying stored values from
 * IPropertiesHelper into dependency properties that the XAML binds to. On Loaded it fills the
 * printer list, registers the visual-state group and copies the saved settings in. Save checks
 * three validated inputs, then writes a new PrinterSettings and BootSettings back and closes the
 * flyout. Cancel reloads the stored values, and Reset loads a freshly constructed PrinterSettings
 * into the UI. An empty stored printer name is shown as the translated "always ask" entry at index
 * 0 of the list, and the mapping is reversed on the way back. The Normal and DirectPrint visual
 * states follow IsDirectPrint.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using CommonServiceLocator;

using MahApps.Metro.Controls;

using Newtonsoft.Json;

using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Printer;

using System.IO;

namespace TalbeDex.UI.Windows.View.Controls {
	/// <summary>
	/// Interaction logic for SettingsFlyoutControl.xaml
	/// </summary>
	public partial class SettingsFlyoutControl : Flyout
	{
		/// <summary>
		/// Resolved once in the constructor from the service locator, so the locator must be
		/// configured before this control is created; all loading and saving go through it.
		/// </summary>
		private readonly IPropertiesHelper _propertiesHelper;

		public static readonly DependencyProperty PrinterListProperty =
			DependencyProperty.Register("PrinterList", typeof(List<string>), typeof(SettingsFlyoutControl));

		/// <summary>
		/// The default list object in this metadata is shared by every instance of the control, and
		/// gives the standard font-size choices 5, 6, 8, 10 and 12.
		/// </summary>
		public static readonly DependencyProperty StandardFontSizeListProperty =
			DependencyProperty.Register("StandardFontSizeList", typeof(List<int>), typeof(SettingsFlyoutControl), new UIPropertyMetadata(new List<int> { 5, 6, 8, 10, 12 }));

		public static readonly DependencyProperty SelectedPrinterProperty =
			DependencyProperty.Register("SelectedPrinter", typeof(string), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty SelectedStandardFontSizeProperty =
			DependencyProperty.Register("SelectedStandardFontSize", typeof(int), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty SelectedDirectFontSizeProperty =
			DependencyProperty.Register("SelectedDirectFontSize", typeof(DirectPrinterFontSizeEnum), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty IsDirectPrintProperty =
			DependencyProperty.Register("IsDirectPrint", typeof(bool), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty IsBootOnStartupProperty =
			DependencyProperty.Register("IsBootOnStartup", typeof(bool), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty IsDirectBoldProperty =
			DependencyProperty.Register("IsDirectBold", typeof(bool), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty IsStandardBoldProperty =
			DependencyProperty.Register("IsStandardBold", typeof(bool), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty TopMarginProperty =
			DependencyProperty.Register("TopMargin", typeof(int), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty LeftMarginProperty =
			DependencyProperty.Register("LeftMargin", typeof(int), typeof(SettingsFlyoutControl));

        public static readonly DependencyProperty EndingLinesProperty =
            DependencyProperty.Register("EndingLines", typeof(int), typeof(SettingsFlyoutControl));

		public static readonly DependencyProperty SelectedReceiptMethodProperty =
			DependencyProperty.Register("SelectedReceiptMethod", typeof(ReceiptSendMethodEnum), typeof(SettingsFlyoutControl));

        private static string BaseDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

		public SettingsFlyoutControl()
		{
			InitializeComponent();
			// Resolved after InitializeComponent, before any handler can run, because the Loaded
			// handler and every button handler dereference it.
			_propertiesHelper = ServiceLocator.Current.GetInstance<IPropertiesHelper>();
			Loaded += (sender, args) =>
			          	{
			          		// The list must be filled before SelectedIndex is computed below,
			          		// since IndexOf on an empty list returns -1 and the combo box would
			          		// show no selection.
			          		RefreshPrinterList();
                            // The state group is added before any SetViewState call in this
                            // handler.
                            VisualStateManager.GetVisualStateGroups(this).Add(SettingsFlyoutStates);
			          		// Normal is set before IsDirectPrint is assigned. If the saved value
			          		// is true, the checkbox's Checked handler then switches to the
			          		// direct-print panel; if the flag was already true, no Checked
			          		// event fires, so the state is set from the flag below as well.
			          		StateHelper.SetViewState(this, Normal.Name);
			          		var printerSettings = _propertiesHelper.PrinterSettings;
			          		// An empty stored name means "always ask" and maps to that translated
			          		// entry. A stored printer that is no longer installed is not in the
			          		// list, so IndexOf gives -1 and nothing is selected.
			          		var printerName = printerSettings.PrinterName == string.Empty ?
							               TranslationHelper.GetUIString(MessagesEnum.AlwaysAskBeforePrint) : 
										   printerSettings.PrinterName;
			          	 	uiPrinterList.SelectedIndex = PrinterList.IndexOf(printerName);
                            IsDirectPrint = printerSettings.IsDirectPrint;
                            // The click handler ignores its arguments, so it can be called here
                            // with a null RoutedEventArgs.
                            OnDirectPrintCliked(this, null);
                            IsBootOnStartup = _propertiesHelper.BootSettings.BootOnStartup;
                            SelectedStandardFontSize = printerSettings.StandardPrinterSettings.FontSize;
                            TopMargin = printerSettings.StandardPrinterSettings.TopMargin;
                            LeftMargin = printerSettings.StandardPrinterSettings.LeftMargin;
                            IsStandardBold = printerSettings.StandardPrinterSettings.IsBold;
                            SelectedDirectFontSize = printerSettings.DirectPrinterSettings.FontSize;
                            EndingLines = printerSettings.DirectPrinterSettings.EndingLines;
                            IsDirectBold = printerSettings.DirectPrinterSettings.IsBold;
                            SelectedReceiptMethod = printerSettings.ReceiptSendMethod;
			          	};
		}

		/// <summary>
		/// Rebuilds the list with the translated "always ask" entry first, then the installed
		/// printer names in system order. For example, two installed printers give three entries
		/// with "always ask" at index 0. A new list object is assigned, so the bound control sees a
		/// changed value rather than an in-place edit.
		/// </summary>
		private void RefreshPrinterList() {
			var list = new List<string>();
			list.Add(TranslationHelper.GetUIString(MessagesEnum.AlwaysAskBeforePrint));
			foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters) {
				list.Add(printer);
			}
			PrinterList = list;
		}

		/// <summary>
		/// Lazily stores an empty list when unset, so the IndexOf calls in this class never run on
		/// null. The wrapper is private, while XAML binds through the public dependency property.
		/// </summary>
		private List<string> PrinterList {
			get {
				if (GetValue(PrinterListProperty) == null) {
					SetValue(PrinterListProperty, new List<string>());
				}
				return (List<string>)GetValue(PrinterListProperty);
			}
			set { SetValue(PrinterListProperty, value); }
		}

		/// <summary>
		/// Because the metadata supplies a non-null default, the empty-list branch only runs if the
		/// value was explicitly cleared.
		/// </summary>
		private List<int> StandardFontSizeList {
			get {
				if (GetValue(StandardFontSizeListProperty) == null) {
					SetValue(StandardFontSizeListProperty, new List<int>());
				}
				return (List<int>)GetValue(StandardFontSizeListProperty);
			}
			set { SetValue(StandardFontSizeListProperty, value); }
		}

		public string SelectedPrinter {
			get { return (string)GetValue(SelectedPrinterProperty); }
			set { SetValue(SelectedPrinterProperty, value); }
		}

		public int SelectedStandardFontSize {
			get { return (int)GetValue(SelectedStandardFontSizeProperty); }
			set { SetValue(SelectedStandardFontSizeProperty, value); }
		}

		public DirectPrinterFontSizeEnum SelectedDirectFontSize {
			get { return (DirectPrinterFontSizeEnum)GetValue(SelectedDirectFontSizeProperty); }
			set { SetValue(SelectedDirectFontSizeProperty, value); }
		}

		public bool IsDirectPrint {
			get { return (bool)GetValue(IsDirectPrintProperty); }
			set { SetValue(IsDirectPrintProperty, value); }
		}

		public bool IsBootOnStartup {
			get { return (bool)GetValue(IsBootOnStartupProperty); }
			set { SetValue(IsBootOnStartupProperty, value); }
		}

		public bool IsDirectBold
		{
			get { return (bool)GetValue(IsDirectBoldProperty); }
			set { SetValue(IsDirectBoldProperty, value); }
		}

		public bool IsStandardBold
		{
			get { return (bool)GetValue(IsStandardBoldProperty); }
			set { SetValue(IsStandardBoldProperty, value); }
		}

		public int EndingLines
		{
			get { return (int)GetValue(EndingLinesProperty); }
			set { SetValue(EndingLinesProperty, value); }
		}

		public int TopMargin
		{
			get { return (int)GetValue(TopMarginProperty); }
			set { SetValue(TopMarginProperty, value); }
		}

		public int LeftMargin
		{
			get { return (int)GetValue(LeftMarginProperty); }
			set { SetValue(LeftMarginProperty, value); }
		}

		public ReceiptSendMethodEnum SelectedReceiptMethod
		{
			get { return (ReceiptSendMethodEnum)GetValue(SelectedReceiptMethodProperty); }
			set { SetValue(SelectedReceiptMethodProperty, value); }
		}

		/// <summary>
		/// Picks the visual state purely from IsDirectPrint, ignoring sender and args: true shows
		/// the DirectPrint panel, false shows Normal.
		/// </summary>
		private void OnDirectPrintCliked(object sender, RoutedEventArgs e) {
			if (IsDirectPrint) {
				StateHelper.SetViewState(this, DirectPrint.Name);
			} else {
				StateHelper.SetViewState(this, Normal.Name);
			}
		}

        /// <summary>
        /// If any validated input has an error, nothing is written and the flyout stays open so the
        /// user can correct it.
        /// </summary>
        private void OnSaveClick(object sender, RoutedEventArgs e) {
			if (IsValid()) {
			    // GetActualPrinterSettings builds a new object from the current UI values,
			    // replacing the stored settings as a whole.
			    _propertiesHelper.PrinterSettings = GetActualPrinterSettings();
			    _propertiesHelper.BootSettings = new BootSettings
			                                         {
			                                             BootOnStartup = IsBootOnStartup
			                                         };
			    // Called on the value read back from the helper after the assignment above, not on
			    // the local object.
			    _propertiesHelper.BootSettings.UpdateRegistry();
				IsOpen = false;
			}
		}

		/// <summary>
		/// Only the WPF validation state of the left margin, top margin and ending-lines inputs is
		/// checked; other fields are saved as they are.
		/// </summary>
		private bool IsValid() {
			return !Validation.GetHasError(uiLeftMargin) && !Validation.GetHasError(uiTopMargin) && !Validation.GetHasError(uiEndingLines);
		}

		/// <summary>
		/// Reverts the UI to the stored printer and boot settings without writing anything, then
		/// closes.
		/// </summary>
		private void OnCancelClick(object sender, RoutedEventArgs e) {
			DiscardPrinterSettings();
			IsOpen = false;
		}

		/// <summary>
		/// Prints the helper's test receipt using the current unsaved UI values, so a configuration
		/// can be tried before it is saved.
		/// </summary>
		private void OnPrintTestPageClick(object sender, RoutedEventArgs e) {
			var printerSettings = GetActualPrinterSettings();
			var printHelper = ServiceLocator.Current.GetInstance<IPrintHelper>();
			printHelper.Print(string.Empty, _propertiesHelper.ReceiptTest, printerSettings);
		}

        /// <summary>
        /// Only the UI is reset; nothing is persisted until Save. The boot-on-startup flag is left
        /// as it is because the reset path skips it.
        /// </summary>
        private void OnResetPreferencesClick(object sender, RoutedEventArgs e) {
            DiscardPrinterSettings(true);
        }

		/// <summary>
		/// SelectedPrinter is used unless the selected index is the "always ask" entry. For
		/// example, selecting index 0 in a list headed by "always ask" stores PrinterName as an
		/// empty string, which the load paths map back to that entry.
		/// </summary>
		private PrinterSettings GetActualPrinterSettings() {
			var printerSettings = new PrinterSettings();
			var printerName = SelectedPrinter;
			if (uiPrinterList.SelectedIndex == PrinterList.IndexOf(TranslationHelper.GetUIString(MessagesEnum.AlwaysAskBeforePrint))) {
				printerName = string.Empty;
			}
			printerSettings.IsDirectPrint = IsDirectPrint;
			printerSettings.PrinterName = printerName;
			printerSettings.DirectPrinterSettings.EndingLines = EndingLines;
			printerSettings.DirectPrinterSettings.FontSize = SelectedDirectFontSize;
			printerSettings.DirectPrinterSettings.IsBold = IsDirectBold;
			printerSettings.StandardPrinterSettings.FontSize = SelectedStandardFontSize;
			printerSettings.StandardPrinterSettings.IsBold = IsStandardBold;
			printerSettings.StandardPrinterSettings.LeftMargin = LeftMargin;
			printerSettings.StandardPrinterSettings.TopMargin = TopMargin;
			printerSettings.ReceiptSendMethod = SelectedReceiptMethod;
			return printerSettings;
		}

		/// <summary>
		/// With resetToDefault, values come from a new PrinterSettings and IsBootOnStartup is
		/// untouched. Otherwise the stored printer settings and the boot flag are reloaded, using
		/// the same empty-name mapping as the Loaded handler.
		/// </summary>
		private void DiscardPrinterSettings(bool resetToDefault = false) {
			PrinterSettings printerSettings;
            if (resetToDefault) {
                printerSettings = new PrinterSettings();
            } else {
                printerSettings = _propertiesHelper.PrinterSettings;
                IsBootOnStartup = _propertiesHelper.BootSettings.BootOnStartup;
            }
			var printerName = printerSettings.PrinterName == string.Empty ?
							   TranslationHelper.GetUIString(MessagesEnum.AlwaysAskBeforePrint) :
						       printerSettings.PrinterName;
			uiPrinterList.SelectedIndex = PrinterList.IndexOf(printerName);
			IsDirectPrint = printerSettings.IsDirectPrint;
			EndingLines = printerSettings.DirectPrinterSettings.EndingLines;
			SelectedDirectFontSize = printerSettings.DirectPrinterSettings.FontSize;
			IsDirectBold = printerSettings.DirectPrinterSettings.IsBold;
			SelectedStandardFontSize = printerSettings.StandardPrinterSettings.FontSize;
			IsStandardBold = printerSettings.StandardPrinterSettings.IsBold;
			LeftMargin = printerSettings.StandardPrinterSettings.LeftMargin;
			TopMargin = printerSettings.StandardPrinterSettings.TopMargin;
			SelectedReceiptMethod = printerSettings.ReceiptSendMethod;
		}

		/// <summary>
		/// Re-enumerates the installed printers on each click, so printers added while the flyout
		/// is open appear in the list.
		/// </summary>
		private void OnPrinterListClick(object sender, MouseButtonEventArgs e) {
			RefreshPrinterList();
		}
	}
}
