// Stand-in for XF.Material.Forms' MaterialRadioButtonGroup: one choice of a list, by index.
using System.Collections.Generic;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    /// <summary>
    /// Unlike the library's group, this one draws no buttons for Choices, so SelectedIndex changes
    /// only when set in code or through a binding.
    /// </summary>
    public class MaterialRadioButtonGroup : ContentView
    {
        public static readonly BindableProperty ChoicesProperty =
            BindableProperty.Create(nameof(Choices), typeof(IList<string>), typeof(MaterialRadioButtonGroup));

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(MaterialRadioButtonGroup), -1, BindingMode.TwoWay);

        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(MaterialRadioButtonGroup), Color.Default);

        public IList<string> Choices
        {
            get => (IList<string>)GetValue(ChoicesProperty);
            set => SetValue(ChoicesProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public Color SelectedColor
        {
            get => (Color)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }
    }
}
