/*
 * Adds three bindable properties to Entry, width, corner radius and colour, which describe the
 * border for the platform to draw. The two sizes start at 0 and the colour starts at Color.Default
 * until they are set.
 */
using Xamarin.Forms;

namespace TelvoNix.Controls
{
    /// <summary>
    /// An Entry with a border, drawn by the platform.
    /// </summary>
    public class AppEntry : Entry
    {
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(AppEntry), 0d);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(AppEntry), 0d);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(AppEntry), Color.Default);

        /// <summary>
        /// These properties only read and write the bindable values, so bindings, styles and code
        /// all share the same store.
        /// </summary>
        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }
    }
}
