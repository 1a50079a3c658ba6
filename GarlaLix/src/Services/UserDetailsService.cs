using GarlaLix.Models;
using GarlaLix.ViewModels;

namespace GarlaLix.Services
{
    /// <summary>
    /// Keeps the one list of saved persons that Home shows and its view model narrows, so both see the same rows.
    /// </summary>
    public class UserDetailsService
    {
        /// <summary>The list as last loaded.</summary>
        public MyUserInformationList MyUserInformationList { get; } = new MyUserInformationList();

        /// <summary>Reloads the saved persons, numbered from 1.</summary>
        public MyUserInformationList GetMyUserInformationList()
        {
            var list = MyUserInformationList.UserInformationList;
            list.Clear();
            int num = 1;
            foreach (var userData in UserDataModel.GetUserDataInfo())
            {
                userData.Num = num++;
                list.Add(userData);
            }
            return MyUserInformationList;
        }
    }
}
