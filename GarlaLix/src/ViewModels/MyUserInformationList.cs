/*
 * Wraps one observable collection of saved persons that is refilled in place, never replaced.
 */
using System.Collections.ObjectModel;
using static GarlaLix.Models.UserDataModel;

namespace GarlaLix.ViewModels
{
    public class MyUserInformationList
    {
        public ObservableCollection<UserData> UserInformationList { get; } = new ObservableCollection<UserData>();
    }
}
