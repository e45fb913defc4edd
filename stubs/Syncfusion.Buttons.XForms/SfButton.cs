// Stand-in for Syncfusion's SfButton (not served here): a ContentView that shows its Content, or a
// label with its Text, and on a tap raises Clicked and runs Command with CommandParameter.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : ContentView
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfButton), null);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SfButton), null);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfButton), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfButton)bindable).label.Text = (string)newValue);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfButton), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((SfButton)bindable).label.TextColor = (Color)newValue);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfButton), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfButton)bindable).label.FontFamily = (string)newValue);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfButton), -1d,
                propertyChanged: (bindable, oldValue, newValue) => ((SfButton)bindable).label.FontSize = (double)newValue);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfButton), default(Thickness));

        private readonly Label label = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

        public SfButton()
        {
            Content = label;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                Clicked?.Invoke(this, EventArgs.Empty);
                if (Command != null && Command.CanExecute(CommandParameter))
                    Command.Execute(CommandParameter);
            };
            GestureRecognizers.Add(tap);
        }

        public event EventHandler Clicked;

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// CornerRadius is stored but never drawn, so the corners stay square; Syncfusion's button
        /// rounds its corners by this value.
        /// </summary>
        public Thickness CornerRadius
        {
            get => (Thickness)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
