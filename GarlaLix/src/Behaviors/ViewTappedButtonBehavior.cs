/*
 * Turns any view into a tappable button. Attaching adds one tap recognizer and copies the view's
 * binding context, following later changes, so the Command and CommandParameter bindings resolve
 * against the same object as the view. A tap first awaits the chosen animation, then runs the
 * command only if it can execute with the parameter. Detaching removes the recognizer and both
 * handlers and clears the stored view.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace GarlaLix.Behaviors
{
    /// <summary>
    /// Makes a view act as a button: a tap animates it as AnimationType says, then runs Command with CommandParameter.
    /// </summary>
    public class ViewTappedButtonBehavior : Behavior<View>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ViewTappedButtonBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ViewTappedButtonBehavior));

        /// <summary>
        /// Fade is the animation whenever AnimationType is not set.
        /// </summary>
        public static readonly BindableProperty AnimationTypeProperty =
            BindableProperty.Create(nameof(AnimationType), typeof(AnimationType), typeof(ViewTappedButtonBehavior), AnimationType.Fade);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public AnimationType AnimationType
        {
            get { return (AnimationType)GetValue(AnimationTypeProperty); }
            set { SetValue(AnimationTypeProperty, value); }
        }

        /// <summary>
        /// The view this behavior is attached to; it is null after detaching.
        /// </summary>
        View _view;
        /// <summary>
        /// One recognizer per behavior instance; the same object is added on attach and removed on
        /// detach, which is why it is kept in a field.
        /// </summary>
        readonly TapGestureRecognizer _tap = new TapGestureRecognizer();

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);
            _view = view;
            // Behaviors do not inherit the binding context; the view's is taken so that bindings resolve.
            BindingContext = view.BindingContext;
            view.BindingContextChanged += OnViewBindingContextChanged;
            _tap.Tapped += OnTapped;
            view.GestureRecognizers.Add(_tap);
        }

        protected override void OnDetachingFrom(View view)
        {
            view.GestureRecognizers.Remove(_tap);
            _tap.Tapped -= OnTapped;
            view.BindingContextChanged -= OnViewBindingContextChanged;
            _view = null;
            base.OnDetachingFrom(view);
        }

        void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            // Keeps the command bindings following the view whenever the view's context is
            // replaced after attaching.
            BindingContext = _view.BindingContext;
        }

        /// <summary>
        /// This is async void because it is an event handler; the command waits for the animation,
        /// so with Fade it starts about 200 ms after the tap.
        /// </summary>
        async void OnTapped(object sender, EventArgs e)
        {
            await Animate(_view);
            if (Command != null && Command.CanExecute(CommandParameter))
                Command.Execute(CommandParameter);
        }

        async Task Animate(View view)
        {
            // Any AnimationType value not listed runs no animation, so the command fires at once.
            switch (AnimationType)
            {
                case AnimationType.Fade:
                    await view.FadeTo(0.5, 100);
                    await view.FadeTo(1, 100);
                    break;
                // The flips and the rotation end at 360 degrees, which looks like 0; resetting to
                // 0 lets the next tap turn a full circle again instead of going from 360 to 360.
                case AnimationType.FlipHorizontal:
                    await view.RotateYTo(360, 200);
                    view.RotationY = 0;
                    break;
                case AnimationType.FlipVertical:
                    await view.RotateXTo(360, 200);
                    view.RotationX = 0;
                    break;
                case AnimationType.Rotate:
                    await view.RotateTo(360, 200);
                    view.Rotation = 0;
                    break;
                case AnimationType.Scale:
                    // Scale and Fade each go out and back in two 100 ms steps; every case takes
                    // 200 ms except Shake, which takes 100 ms.
                    await view.ScaleTo(0.9, 100);
                    await view.ScaleTo(1, 100);
                    break;
                case AnimationType.Shake:
                    // The view moves 10 units left and then back to the origin, so any earlier
                    // translation of the view is lost.
                    await view.TranslateTo(-10, 0, 50);
                    await view.TranslateTo(0, 0, 50);
                    break;
            }
        }
    }
}
