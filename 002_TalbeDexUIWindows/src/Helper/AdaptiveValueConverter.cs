/*
 * Shrinks sizes and margins in WPF bindings when the window is shorter than a reference height.
 * The bound value is the available height. The ConverterParameter holds the unscaled size as text.
 * The shared base turns the height into a factor capped at 1, so values only shrink and never
 * grow. A missing or unparsable parameter is logged and returns DependencyProperty.UnsetValue, so
 * the binding uses its fallback or the property default. ConvertBack throws, so these converters
 * only work one way.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using log4net;

namespace TalbeDex.UI.Windows.Helper
{
    public abstract class AdaptiveConverterBase : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter,
            CultureInfo culture);

        /// <summary>
        /// Height at which values keep their full size. Any taller height still gives a factor of
        /// 1.
        /// </summary>
        public double ReferenceHeight { get; set; }

        protected AdaptiveConverterBase()
        {
            ReferenceHeight = 1040d;
        }

        /// <summary>
        /// A non-double value, a height of zero or less, or a ReferenceHeight of zero or less gives
        /// 1, which leaves the value unscaled. For example, a height of 520 with the default 1040
        /// gives 0.5, and a height of 2000 is capped at 1.
        /// </summary>
        protected double Ratio(object availableHeight)
        {
            if (!(availableHeight is double) || ReferenceHeight <= 0d)
            {
                return 1d;
            }

            double height = (double)availableHeight;
            return height <= 0d ? 1d : Math.Min(1d, height / ReferenceHeight);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class AdaptiveSizeConverter : AdaptiveConverterBase
    {
        private readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The parameter "24,14" at a height of 520 gives 24 * 0.5 = 12. The minimum then raises
        /// this to 14.
        /// </summary>
        public override object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            string source = parameter as string;
            if (source == null)
            {
                _logger.Warn(@"O ConverterParameter deve conter ""tamanhoBase,tamanhoMinimo""");
                return DependencyProperty.UnsetValue;
            }

            double baseSize;
            double minimumSize;
            if (!TryParseSize(source, out baseSize, out minimumSize))
            {
                _logger.Warn("ConverterParameter invalido para AdaptiveSizeConverter: " + source);
                return DependencyProperty.UnsetValue;
            }

            return Math.Max(minimumSize, baseSize * Ratio(value));
        }

        /// <summary>
        /// Accepts "base" or "base,minimum", parsed with the invariant culture so the decimal point
        /// is always '.'. When the minimum is left out it stays 0, so the result is not floored.
        /// Three or more parts fail.
        /// </summary>
        internal static bool TryParseSize(string parameter, out double baseSize, out double minimumSize)
        {
            baseSize = 0d;
            minimumSize = 0d;
            if (string.IsNullOrWhiteSpace(parameter))
            {
                return false;
            }

            // Spaces after a comma are removed by the split pattern, so "24, 14" parses the same
            // as "24,14".
            string[] values = Regex.Split(parameter.Trim(), @", *");
            return values.Length >= 1 && values.Length <= 2 &&
                   double.TryParse(values[0], NumberStyles.Float,
                       CultureInfo.InvariantCulture, out baseSize) &&
                   (values.Length == 1 || double.TryParse(values[1], NumberStyles.Float,
                       CultureInfo.InvariantCulture, out minimumSize));
        }
    }

    public class AdaptiveThicknessConverter : AdaptiveConverterBase
    {
        private readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public AdaptiveThicknessConverter()
        {
            MinimumFactor = 0.35d;
        }

        /// <summary>
        /// Lowest factor applied to the margins, so short windows never shrink them below 35% by
        /// default.
        /// </summary>
        public double MinimumFactor { get; set; }

        /// <summary>
        /// When false, left and right keep their original size and only top and bottom shrink.
        /// </summary>
        public bool ScaleHorizontal { get; set; }

        public override object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            string source = parameter as string;
            if (source == null)
            {
                _logger.Warn("O ConverterParameter deve conter o espacamento original");
                return DependencyProperty.UnsetValue;
            }

            Thickness original;
            if (!TryParseThickness(source, out original))
            {
                _logger.Warn("ConverterParameter invalido para AdaptiveThicknessConverter: " + source);
                return DependencyProperty.UnsetValue;
            }

            // A height of 208 gives a factor of 0.2, which is raised to 0.35. With the parameter
            // "10,20", the top and bottom become 7 while the left and right stay 10.
            double vertical = Math.Max(MinimumFactor, Ratio(value));
            double horizontal = ScaleHorizontal ? vertical : 1d;
            return new Thickness(original.Left * horizontal,
                original.Top * vertical,
                original.Right * horizontal,
                original.Bottom * vertical);
        }

        internal static bool TryParseThickness(string parameter, out Thickness thickness)
        {
            thickness = new Thickness();
            if (string.IsNullOrWhiteSpace(parameter))
            {
                return false;
            }

            try
            {
                // ThicknessConverter accepts one, two or four numbers. It throws on other text,
                // and the catch turns that into false.
                thickness = (Thickness)new ThicknessConverter()
                    .ConvertFromInvariantString(parameter);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
