using System.Text.RegularExpressions;
using GarlaLix.Models;
using Rg.Plugins.Popup.Services;

namespace GarlaLix.Classes
{
    public static class Globals
    {
        /// <summary>The signed-in account, read back from UserLoginDetails at start.</summary>
        public static LoginModel LoginModel { get; set; }

        /// <summary>Closes the popup on top, such as the load screen.</summary>
        public static void ClosePopup()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
        }

        public static bool IsValidEmail(string email)
        {
            return Regex.IsMatch(email, @"^\s*[^@\s]+@[^@\s]+\.[^@\s]+\s*$");
        }
    }
}
