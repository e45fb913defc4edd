// Stand-in for Syncfusion's SfStepProgressBar (not served here): a StackLayout of StepViews, one
// per item when BindableLayout fills it; each step shows a marker in the colour that the bar's
// step style for its status gives, beside its formatted text.
using Xamarin.Forms;

namespace Syncfusion.XForms.ProgressBar
{
    public enum StepStatus { NotStarted, InProgress, Completed }

    public enum StepOrientation { Horizontal, Vertical }

    public enum StepTitleAlignment { Start, Center, End }

    public enum StepShapeType { Circle, Square, Diamond }

    public enum StepContentType { None, Dot, Tick, Cross, Images }

    public class NotStartedStepState { }

    public class InProgressStepState { }

    public class CompletedStepState { }

    public class StepStyle<TState> : BindableObject
    {
        public static readonly BindableProperty MarkerFillColorProperty =
            BindableProperty.Create(nameof(MarkerFillColor), typeof(Color), typeof(StepStyle<TState>), Color.Default);

        public static readonly BindableProperty MarkerStrokeColorProperty =
            BindableProperty.Create(nameof(MarkerStrokeColor), typeof(Color), typeof(StepStyle<TState>), Color.Default);

        public static readonly BindableProperty MarkerContentFillColorProperty =
            BindableProperty.Create(nameof(MarkerContentFillColor), typeof(Color), typeof(StepStyle<TState>), Color.Default);

        public static readonly BindableProperty ProgressLineColorProperty =
            BindableProperty.Create(nameof(ProgressLineColor), typeof(Color), typeof(StepStyle<TState>), Color.Default);

        public static readonly BindableProperty MarkerContentSizeProperty =
            BindableProperty.Create("MarkerContentSize", typeof(double), typeof(StepStyle<TState>), 0d);

        public static readonly BindableProperty MarkerShapeTypeProperty =
            BindableProperty.Create("MarkerShapeType", typeof(StepShapeType), typeof(StepStyle<TState>), StepShapeType.Circle);

        public static readonly BindableProperty MarkerContentTypeProperty =
            BindableProperty.Create("MarkerContentType", typeof(StepContentType), typeof(StepStyle<TState>), StepContentType.None);

        public Color MarkerFillColor
        {
            get => (Color)GetValue(MarkerFillColorProperty);
            set => SetValue(MarkerFillColorProperty, value);
        }

        public Color MarkerStrokeColor
        {
            get => (Color)GetValue(MarkerStrokeColorProperty);
            set => SetValue(MarkerStrokeColorProperty, value);
        }

        public Color MarkerContentFillColor
        {
            get => (Color)GetValue(MarkerContentFillColorProperty);
            set => SetValue(MarkerContentFillColorProperty, value);
        }

        public Color ProgressLineColor
        {
            get => (Color)GetValue(ProgressLineColorProperty);
            set => SetValue(ProgressLineColorProperty, value);
        }
    }

    public class SfStepProgressBar : StackLayout
    {
        public static new readonly BindableProperty OrientationProperty =
            BindableProperty.Create("Orientation", typeof(StepOrientation), typeof(SfStepProgressBar), StepOrientation.Horizontal,
                propertyChanged: (bindable, oldValue, newValue) => ((StackLayout)bindable).Orientation =
                    (StepOrientation)newValue == StepOrientation.Vertical ? StackOrientation.Vertical : StackOrientation.Horizontal);

        /// <summary>
        /// TitleAlignment and TitleSpace are never read; the text always sits to the right of the
        /// marker, whereas Syncfusion's bar places the title by this alignment and spacing.
        /// </summary>
        public static readonly BindableProperty TitleAlignmentProperty =
            BindableProperty.Create("TitleAlignment", typeof(StepTitleAlignment), typeof(SfStepProgressBar), StepTitleAlignment.Center);

        public static readonly BindableProperty TitleSpaceProperty =
            BindableProperty.Create("TitleSpace", typeof(double), typeof(SfStepProgressBar), 0d);

        public static readonly BindableProperty NotStartedStepStyleProperty =
            BindableProperty.Create("NotStartedStepStyle", typeof(StepStyle<NotStartedStepState>), typeof(SfStepProgressBar), null);

        public static readonly BindableProperty InProgressStepStyleProperty =
            BindableProperty.Create("InProgressStepStyle", typeof(StepStyle<InProgressStepState>), typeof(SfStepProgressBar), null);

        public static readonly BindableProperty CompletedStepStyleProperty =
            BindableProperty.Create("CompletedStepStyle", typeof(StepStyle<CompletedStepState>), typeof(SfStepProgressBar), null);

        public SfStepProgressBar()
        {
            Orientation = StackOrientation.Horizontal;
        }

        /// <summary>
        /// Only MarkerFillColor of the style for the status is used; stroke, content, content size,
        /// shape and progress-line colours are never read, and no line is drawn between steps,
        /// whereas Syncfusion's bar draws each of these.
        /// </summary>
        internal Color MarkerColor(StepStatus status)
        {
            switch (status)
            {
                case StepStatus.Completed:
                    return ((StepStyle<CompletedStepState>)GetValue(CompletedStepStyleProperty))?.MarkerFillColor ?? Color.Default;
                case StepStatus.InProgress:
                    return ((StepStyle<InProgressStepState>)GetValue(InProgressStepStyleProperty))?.MarkerFillColor ?? Color.Default;
                default:
                    return ((StepStyle<NotStartedStepState>)GetValue(NotStartedStepStyleProperty))?.MarkerFillColor ?? Color.Default;
            }
        }
    }

    public class StepView : ContentView
    {
        public static readonly BindableProperty StatusProperty =
            BindableProperty.Create(nameof(Status), typeof(StepStatus), typeof(StepView), StepStatus.NotStarted,
                propertyChanged: (bindable, oldValue, newValue) => ((StepView)bindable).UpdateMarker());

        /// <summary>
        /// ProgressValue is stored but never shown; Syncfusion's bar uses it to fill the progress
        /// line leading to a step.
        /// </summary>
        public static readonly BindableProperty ProgressValueProperty =
            BindableProperty.Create(nameof(ProgressValue), typeof(double), typeof(StepView), 0d);

        private readonly BoxView marker = new BoxView { WidthRequest = 12, HeightRequest = 12, CornerRadius = 6, VerticalOptions = LayoutOptions.Start };
        private readonly Label text = new Label();

        public StepView()
        {
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { marker, text } };
        }

        public StepStatus Status
        {
            get => (StepStatus)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        public double ProgressValue
        {
            get => (double)GetValue(ProgressValueProperty);
            set => SetValue(ProgressValueProperty, value);
        }

        public FormattedString PrimaryFormattedText
        {
            get => text.FormattedText;
            set => text.FormattedText = value;
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            UpdateMarker();
        }

        /// <summary>
        /// Runs only when the status or the parent changes, so a step style set or edited on the
        /// bar after the step is attached does not recolour this marker.
        /// </summary>
        private void UpdateMarker() => marker.Color = (Parent as SfStepProgressBar)?.MarkerColor(Status) ?? Color.Default;
    }
}
