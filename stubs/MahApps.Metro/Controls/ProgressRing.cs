// Stand-in for MahApps.Metro's ProgressRing and MetroProgressBar: busy indicators.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MahApps.Metro.Controls
{
    /// <summary>A spinning arc.</summary>
    public class ProgressRing : Control
    {
        public ProgressRing()
        {
            var rotation = new RotateTransform();
            var arc = new Ellipse
            {
                Width = 40,
                Height = 40,
                StrokeThickness = 4,
                StrokeDashArray = new DoubleCollection { 6, 4 },
                RenderTransformOrigin = new Point(0.5, 0.5),
                RenderTransform = rotation
            };
            arc.SetBinding(Shape.StrokeProperty, new System.Windows.Data.Binding("Foreground") { Source = this });

            var host = new FrameworkElementFactory(typeof(ContentPresenter));
            host.SetValue(ContentPresenter.ContentProperty, arc);
            host.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            host.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            Template = new ControlTemplate(typeof(ProgressRing)) { VisualTree = host };

            var spin = new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1.2)) { RepeatBehavior = RepeatBehavior.Forever };
            // Spins from load to unload; unlike MahApps, there is no IsActive to stop or hide it.
            Loaded += (s, e) => rotation.BeginAnimation(RotateTransform.AngleProperty, spin);
            Unloaded += (s, e) => rotation.BeginAnimation(RotateTransform.AngleProperty, null);
        }
    }

    /// <summary>A plain progress bar.</summary>
    public class MetroProgressBar : ProgressBar
    {
    }
}
