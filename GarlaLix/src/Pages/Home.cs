/*
 * Rebuilds the home view model when the page appears, and handles the back button by showing a
 * like-app popup or closing the app through the platform service.
 */
using GarlaLix.Models;
using GarlaLix.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarlaLix.Pages
{
	public partial class Home : ContentPage
	{
		private void ContentPage_Appearing(object sender, System.EventArgs e)
		{
			BindingContext = new ViewModel.HomeViewModel(Navigation);
		}

		protected override bool OnBackButtonPressed()
		{
			var applike = ApplikeModel.Get();
			if (!applike.IsNeverShow && applike.LikeCount >= 6)
			{
				Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Views.PopUpPage.LikeAppPopUp());
			}
			else
			{
				var sqlite = DependencyService.Get<ISQLite>();
				sqlite.CloseAppWithToast();
			}
			// Returning true cancels the default back navigation in both branches.
			return true;
		}
	}
}
