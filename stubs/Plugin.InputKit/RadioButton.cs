// Stand-in for Plugin.InputKit (not served here): a radio button with a text. Checking one
// unchecks the other radio buttons of the same layout; a tap checks it.
using System.Linq;
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    public class RadioButton : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButton), string.Empty,
                propertyChanged: (bindable, oldValue, newValue) => ((RadioButton)bindable).UpdateLabel());

        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false,
                propertyChanged: (bindable, oldValue, newValue) => ((RadioButton)bindable).OnIsCheckedChanged());

        private readonly Label _label = new Label();

        public RadioButton()
        {
            Content = _label;
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsChecked = true) });
            UpdateLabel();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        private void OnIsCheckedChanged()
        {
            if (IsChecked && Parent is Layout<View> layout)
            {
                foreach (var other in layout.Children.OfType<RadioButton>().Where(button => button != this))
                    other.IsChecked = false;
            }
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            // The check is shown here as a text marker before the text; InputKit draws a circle
            // icon beside the text instead.
            _label.Text = (IsChecked ? "(*) " : "( ) ") + Text;
        }
    }
}
