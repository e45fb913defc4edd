/*
 * Builds the order-status page in code: it loads a styles dictionary, sets a new view model as
 * binding context, then stacks a six-row grid of icon and value labels bound to CurShipmentInfo
 * fields above a vertical step progress bar bound to its Tracking list. Resources must be assigned
 * before any GetStaticResource call.
 */
using System;
using Syncfusion.XForms.ProgressBar;
using MidaVel.Models;
using MidaVel.ViewModels.Tracking;
using Xamarin.Forms;
using static Syncfusion.XForms.ProgressBar.SfStepProgressBar;

namespace MidaVel.Views.Tracking
{
    public partial class ProductDeliveryTrackingPage : ContentPage
    {
        private void InitializeComponent()
        {
            var stylesDictionary = new ResourceDictionary();
            stylesDictionary.SetAndLoadSource(new Uri("Styles.xaml", UriKind.RelativeOrAbsolute), "Views/Tracking/Styles.xaml", typeof(ProductDeliveryTrackingPage).Assembly, null);
            var pageResources = new ResourceDictionary();
            pageResources.MergedDictionaries.Add(stylesDictionary);
            Resources = pageResources;

            Title = "Order Status";
            BackgroundColor = (Color)GetStaticResource("Gray-100");
            NavigationPage.SetHasNavigationBar(this, false);
            Shell.SetNavBarIsVisible(this, false);
            BindingContext = new ProductDeliveryTrackingViewModel();

            var infoGrid = new Grid
            {
                Margin = new Thickness(0, 16, 0, 0),
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            infoGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");
            for (int i = 0; i < 6; i++)
            {
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            infoGrid.Children.Add(CreateIconLabel(0, " \uE70D"));
            infoGrid.Children.Add(CreateValueLabel(0, "CurShipmentInfo.AWB"));
            infoGrid.Children.Add(CreateIconLabel(1, " \uE70B"));
            infoGrid.Children.Add(CreateValueLabel(1, "CurShipmentInfo.ConsigneeName"));
            infoGrid.Children.Add(CreateIconLabel(2, " \uE70A"));
            infoGrid.Children.Add(CreateValueLabel(2, "CurShipmentInfo.ToAddress"));
            infoGrid.Children.Add(CreateIconLabel(3, " \uE707"));
            infoGrid.Children.Add(CreateValueLabel(3, "CurShipmentInfo.Telephone"));
            infoGrid.Children.Add(CreateIconLabel(4, " \uE708"));
            infoGrid.Children.Add(CreateValueLabel(4, "CurShipmentInfo.Mobile"));
            infoGrid.Children.Add(CreateIconLabel(5, " \uE70C"));
            infoGrid.Children.Add(CreateValueLabel(5, "CurShipmentInfo.StatusName"));

            stepProgress = new SfStepProgressBar
            {
                Margin = new Thickness(0, 20, 0, 0),
                BackgroundColor = (Color)GetStaticResource("Gray-White"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            stepProgress.SetBinding(BindableLayout.ItemsSourceProperty, "CurShipmentInfo.Tracking");
            stepProgress.SetValue(OrientationProperty, StepOrientation.Vertical);
            stepProgress.SetValue(TitleAlignmentProperty, StepTitleAlignment.Start);
            stepProgress.SetValue(TitleSpaceProperty, 12d);

            var notStartedStyle = new StepStyle<NotStartedStepState>();
            notStartedStyle.SetValue(StepStyle<NotStartedStepState>.MarkerContentSizeProperty, 12);
            notStartedStyle.SetValue(StepStyle<NotStartedStepState>.MarkerShapeTypeProperty, StepShapeType.Circle);
            stepProgress.SetValue(NotStartedStepStyleProperty, notStartedStyle);

            var inProgressStyle = new StepStyle<InProgressStepState>();
            inProgressStyle.MarkerFillColor = (Color)GetStaticResource("PrimaryColor");
            inProgressStyle.SetValue(StepStyle<InProgressStepState>.MarkerShapeTypeProperty, StepShapeType.Circle);
            inProgressStyle.MarkerStrokeColor = (Color)GetStaticResource("PrimaryDarkColor");
            inProgressStyle.ProgressLineColor = (Color)GetStaticResource("PrimaryColor");
            stepProgress.SetValue(InProgressStepStyleProperty, inProgressStyle);

            var completedStyle = new StepStyle<CompletedStepState>();
            completedStyle.MarkerContentFillColor = (Color)GetStaticResource("Gray-White");
            completedStyle.SetValue(StepStyle<CompletedStepState>.MarkerContentTypeProperty, StepContentType.Dot);
            completedStyle.MarkerFillColor = (Color)GetStaticResource("PrimaryColor");
            completedStyle.SetValue(StepStyle<CompletedStepState>.MarkerShapeTypeProperty, StepShapeType.Circle);
            completedStyle.MarkerStrokeColor = (Color)GetStaticResource("PrimaryDarkColor");
            stepProgress.SetValue(CompletedStepStyleProperty, completedStyle);

            var stepTemplate = new StepItemTemplate { root = this };
            stepProgress.SetValue(BindableLayout.ItemTemplateProperty, new DataTemplate(stepTemplate.LoadDataTemplate));

            var contentStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0
            };
            contentStack.Children.Add(infoGrid);
            contentStack.Children.Add(stepProgress);

            Content = new ScrollView { Content = contentStack };
        }

        private Label CreateIconLabel(int row, string icon)
        {
            var label = new Label
            {
                FontFamily = (OnPlatform<string>)GetStaticResource("DispatchClientsFont"),
                FontSize = 20,
                TextColor = Color.Black,
                Style = (Style)GetStaticResource("LabelStyle"),
                Text = icon
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            return label;
        }

        private Label CreateValueLabel(int row, string path)
        {
            var label = new Label
            {
                FontFamily = (OnPlatform<string>)GetStaticResource("Montserrat-SemiBold"),
                FontSize = 20,
                TextColor = Color.Black,
                Style = (Style)GetStaticResource("LabelStyle")
            };
            // The path resolves against the page's BindingContext, the view model set in
            // InitializeComponent.
            label.SetBinding(Label.TextProperty, path);
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            return label;
        }

        /// <summary>
        /// Looks in page resources first, then application resources, and returns null when neither
        /// has the key.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
