/*
 * Shows a transaction status as a colored badge with translated upper-case text. Assigning
 * TransactionStatus triggers UpdateStatus through the property-changed callback. UpdateStatus
 * picks a background brush and a text color for the status group, and reads the message id from
 * the status's I18nAttribute. It then writes the text and brushes onto the statusName and
 * statusBorder elements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
					   
using GalaSoft.MvvmLight.Messaging;

using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.UI.Windows.View.Controls {

	public partial class TransactionStatusBadgeControl : UserControl {
		/// <summary>
		/// The callback runs only when the value changes; the default is a value outside the enum,
		/// so a badge bound to the enum's zero member still gets its colors and text.
		/// </summary>
		public static readonly DependencyProperty TransactionStatusProperty =
			DependencyProperty.Register("TransactionStatus", typeof(TransactionStatusMerchantEnum), typeof(TransactionStatusBadgeControl), new UIPropertyMetadata((TransactionStatusMerchantEnum)(-1), (source, args) => (source as TransactionStatusBadgeControl).UpdateStatus()));

		/// <summary>
		/// These are resource keys looked up with TryFindResource, which returns null when a key is
		/// not found, leaving the badge without that brush.
		/// </summary>
		private const string POSITIVE_GREEN_BRUSH = "PositiveGreenBrush";
		private const string NEGATIVE_RED_BRUSH = "NegativeRedBrush";
		private const string NEUTRAL_WHITE_BRUSH = "NeutralWhiteBrush";
		private const string ACCENT_COLOR_BRUSH_2 = "AccentColorBrush2";
		private const string ORANGE_BRUSH = "OrangeBrush";
		
		private Brush _mainBrush;

		public TransactionStatusBadgeControl() { InitializeComponent(); }

		public TransactionStatusMerchantEnum TransactionStatus {
			get { return (TransactionStatusMerchantEnum)GetValue(TransactionStatusProperty); }
			set { SetValue(TransactionStatusProperty, value); }
		}

		/// <summary>
		/// Undefined values, including the -1 default, return here, so the badge keeps its XAML
		/// appearance until a real status is assigned.
		/// </summary>
		private void UpdateStatus() {
			if (!Enum.IsDefined(typeof(TransactionStatusMerchantEnum), TransactionStatus)) {
				return;
			}
			// Approved and complete statuses are green. Blocked, contested and disapproved are
			// red, and the cancellation statuses are orange. Incomplete and any other defined
			// status get a neutral background with accent-colored text.
			switch (TransactionStatus) {
				case TransactionStatusMerchantEnum.APPROVED:
				case TransactionStatusMerchantEnum.COMPLETE:
					_mainBrush = (Brush)TryFindResource(POSITIVE_GREEN_BRUSH);
					statusName.Foreground = Brushes.White;
					break;
				case TransactionStatusMerchantEnum.BLOCKED:
				case TransactionStatusMerchantEnum.CONTESTED_SALE:
				case TransactionStatusMerchantEnum.DISAPPROVED:
					_mainBrush = (Brush)TryFindResource(NEGATIVE_RED_BRUSH);
					statusName.Foreground = Brushes.White;
					break;
		        case TransactionStatusMerchantEnum.INCOMPLETE:
		            _mainBrush = (Brush) TryFindResource(NEUTRAL_WHITE_BRUSH);
		            statusName.Foreground = (Brush) TryFindResource(ACCENT_COLOR_BRUSH_2);
		            break;
                case TransactionStatusMerchantEnum.CANCELLED:
                case TransactionStatusMerchantEnum.CANCEL_REQUESTED:
                case TransactionStatusMerchantEnum.PARTIALLY_CANCELLED:
					_mainBrush = (Brush)TryFindResource(ORANGE_BRUSH);
					statusName.Foreground = Brushes.White;
					break;
				default:
					_mainBrush = (Brush)TryFindResource(NEUTRAL_WHITE_BRUSH);
                    statusName.Foreground = (Brush)TryFindResource(ACCENT_COLOR_BRUSH_2);
		            break;
			}
            // The text comes from the MessagesEnum id in the member's I18nAttribute and is
            // upper-cased with the current culture.
            var id = TransactionStatus.GetAttributeValue<I18nAttribute, MessagesEnum>(att => att.Message);
            statusName.Text = TranslationHelper.GetUIString(id).ToUpper();
			// The same brush fills the text background, border background and border outline, so
			// the badge reads as one solid block.
			statusName.Background = _mainBrush;
			statusBorder.Background = _mainBrush;
			statusBorder.BorderBrush = _mainBrush;
		}
	}
}
