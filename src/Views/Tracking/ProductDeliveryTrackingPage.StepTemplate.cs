/*
 * Builds the view for each step of the delivery-tracking step bar. Each step is a StepView whose
 * status and multi-line text are bound to that step's data. Every text line is a span bound to one
 * property and styled from a shared resource.
 */
namespace MidaVel.Views.Tracking
{
    using Syncfusion.XForms.ProgressBar;
    using System;
    using MidaVel.Helpers;
    using MidaVel.ViewModels.Tracking;
    using Xamarin.Forms;
    public partial class ProductDeliveryTrackingPage : ContentPage
    {
        /// <summary>
        /// The step template of the step bar: it builds each step through the page's own
        /// LoadDataTemplate.
        /// </summary>
        private sealed class StepItemTemplate
        {
            /// <summary>
            /// The page whose LoadDataTemplate builds the steps; it must be set before
            /// LoadDataTemplate is called here.
            /// </summary>
            internal ProductDeliveryTrackingPage root;

            internal object LoadDataTemplate() => root.LoadDataTemplate();
        }

        object LoadDataTemplate()
        {
            StepView stepView = new StepView()
            {
                Margin = new Thickness(20, 16, 0, 0),
            };
            // Status is bound, so each step's state follows the StepStatus of the item it shows.
            stepView.SetBinding(StepView.StatusProperty, new Binding("StepStatus"));
            // Five bound lines separated by literal newline spans: size 16 for the status name and
            // 14 for the rest. The closing double newline leaves a blank line after the recipient
            // name.
            stepView.PrimaryFormattedText = new Xamarin.Forms.FormattedString
            {
                Spans =
                {
                    BoundSpan("StatusName", 16),
                    new Span { Text = "\n" },
                    BoundSpan("AuditDate", 14),
                    new Span { Text = "\n" },
                    BoundSpan("TitleStatus", 14),
                    new Span { Text = "\n" },
                    BoundSpan("Recipient", 14),
                    new Span { Text = "\n" },
                    BoundSpan("RecipientName", 14),
                    new Span { Text = "\n\n" },
                }
            };
            return stepView;
        }

        Span BoundSpan(string path, double fontSize)
        {
            Span span = new Span();
            // The path is resolved against the span's binding context, so it reads from the same
            // step item as the StepView.
            span.SetBinding(Span.TextProperty, new Binding(path));
            span.FontSize = fontSize;
            span.Style = Helpers.StaticResources.GetResource<Style>("SpanStyle");
            return span;
        }
    }
}
