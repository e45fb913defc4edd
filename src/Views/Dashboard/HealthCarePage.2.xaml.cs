using System;
using Syncfusion.SfRating.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaVel.Common;
using MidaVel.Model;
using MidaVel.View;
using MidaVel.ViewModel;
using static MidaVel.Converter.Converter;
using Width = Syncfusion.SfMaps.XForms.Width;
using Syncfusion.SfMaps.XForms;
using Syncfusion.SfProgressBar.XForms;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.Data.Extensions;

namespace MidaVel.Views.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCarePage : ContentPage
    {
        /// <summary>
        /// Code-behind for the healthcare dashboard page; its layout and any bindings come from the
        /// XAML, which is compiled ahead of time.
        /// </summary>
        public HealthCarePage()
        {
            // Must run first, because it builds the XAML-declared controls that any later code in
            // this page would touch.
            InitializeComponent();
        }
    }
}
