/*
 * Turns any view into a button. Attaching adds a tap recognizer to the view and copies the view's
 * BindingContext so that a Command binding can resolve. A tap waits for the chosen animation to
 * finish and then runs Command if it can execute, and detaching removes each hook again. Only the
 * most recently attached view is kept in _view.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using TelvoNix.Core.Helpers.Enums;
using Xamarin.Forms;

namespace TelvoNix.Core.Behaviors
{
    /// <summary>
    /// Makes a view act as a button: a tap plays AnimationType on it and then runs Command.
    /// </summary>
    public class ViewTappedButtonBehavior : Behavior<View>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ViewTappedButtonBehavior));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public AnimationType AnimationType { get; set; }

        View _view;
        /// <summary>
        /// A single recognizer is created for each behavior and reused, so detaching can remove the
        /// very object that attaching added.
        /// </summary>
        readonly TapGestureRecognizer _tapGesture = new TapGestureRecognizer();

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            _view = bindable;
            // A behavior is not in the view's tree, so it takes the view's BindingContext for
            // its Command binding.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            _tapGesture.Tapped += OnViewTapped;
            bindable.GestureRecognizers.Add(_tapGesture);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            bindable.GestureRecognizers.Remove(_tapGesture);
            _tapGesture.Tapped -= OnViewTapped;
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            _view = null;
            base.OnDetachingFrom(bindable);
        }

        void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _view.BindingContext;
        }

        async void OnViewTapped(object sender, EventArgs e)
        {
            await Animate(_view);

            // The command runs only after the whole animation has ended, with null as its
            // parameter. A null Command does nothing.
            if (Command?.CanExecute(null) == true)
                Command.Execute(null);
        }

        async Task Animate(View view)
        {
            // A value that no case here covers skips the animation, and the command runs at once.
            switch (AnimationType)
            {
                case AnimationType.Fade:
                    await view.FadeTo(0.3, 100);
                    await view.FadeTo(1, 100);
                    break;
                case AnimationType.FlipHorizontal:
                    await view.RotateYTo(180, 150);
                    await view.RotateYTo(0, 150);
                    break;
                case AnimationType.FlipVertical:
                    await view.RotateXTo(180, 150);
                    await view.RotateXTo(0, 150);
                    break;
                case AnimationType.Rotate:
                    await view.RotateTo(360, 250);
                    // RotateTo leaves Rotation at 360, so it is reset to 0; otherwise the next tap
                    // would rotate to 360 again and not move.
                    view.Rotation = 0;
                    break;
                case AnimationType.Scale:
                    await view.ScaleTo(0.9, 100);
                    await view.ScaleTo(1, 100);
                    break;
                // Shake moves the view 10 units left, then 10 right, then back to its place,
                // taking 150 ms in all.
                case AnimationType.Shake:
                    await view.TranslateTo(-10, 0, 50);
                    await view.TranslateTo(10, 0, 50);
                    await view.TranslateTo(0, 0, 50);
                    break;
            }
        }
    }
}
