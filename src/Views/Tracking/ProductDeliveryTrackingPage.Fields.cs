using Syncfusion.XForms.ProgressBar;

using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MidaVel.Views.Tracking
{
	[Xamarin.Forms.Internals.PreserveAttribute(AllMembers = true)]
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\Tracking\\ProductDeliveryTrackingPage.xaml")]
	public partial class ProductDeliveryTrackingPage : ContentPage
	{

		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private SfStepProgressBar stepProgress;

		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ProductDeliveryTrackingPage));
			stepProgress = this.FindByName<SfStepProgressBar>("stepProgress");
		}
	}
}
