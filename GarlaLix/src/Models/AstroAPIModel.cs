/*
 * Json.NET shapes for the account service's answers. Because Json.NET matches names without regard
 * to case, the lowercase and PascalCase properties both bind.
 */
namespace GarlaLix.Models.AstroAPIModel
{
    // The account service answers {"error": bool, "data": ...}.
    public class ResultModel
    {
        public bool error { get; set; }
        public bool data { get; set; }
    }

    public class UserLoginModel
    {
        public bool Error { get; set; }
        public UserLoginData Data { get; set; }
    }

    public class UserLoginData
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public bool Verified { get; set; }
    }
}
