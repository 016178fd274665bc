/*
 * A ContentView with two bindable properties, HasShadow (false unless set) and CornerRadius (0
 * unless set). They only carry these values for the platform to draw; the class itself draws
 * nothing.
 */
using Xamarin.Forms;

namespace TelvoNix.Controls
{
    /// <summary>
    /// A container with rounded corners and a shadow, drawn by the platform.
    /// </summary>
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(PancakeView), false);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(PancakeView), 0d);

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
