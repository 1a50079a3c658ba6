/*
 * Defines page names and sign-in platforms, both numbered from one.
 */
namespace GarlaLix.Models
{

    public enum PageNameEnum
    {
        User = 1,
        NewUser = 2
    }

    public enum AuthPlatform
    {
        Gmail = 1,
        Facebook = 2,
        Email = 3
    }
}
