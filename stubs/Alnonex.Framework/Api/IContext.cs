// Stand-in for the Alnonex platform's user context (Alnonex.Framework.Api). Sign-in is the host's.
namespace Alnonex.Framework.Api
{
    /// <summary>
    /// The signed-in user, as the host hands it to plug-ins.
    /// </summary>
    public interface IContext
    {
        string UserNo { get; }

        string UserName { get; }

        string UserToken { get; }

        /// <summary>
        /// True only when a user is signed in.
        /// </summary>
        bool VerifyAuthorization();
    }

    /// <summary>
    /// The host's user context: empty until the host signs a user in.
    /// </summary>
    public class UserContext : IContext
    {
        public string UserNo { get; private set; }

        public string UserName { get; private set; }

        public string UserToken { get; private set; }

        /// <summary>
        /// Records the user that the host's sign-in returned, with the token it was given.
        /// </summary>
        public void SignIn(string userNo, string userName, string userToken)
        {
            UserNo = userNo;
            UserName = userName;
            UserToken = userToken;
        }

        public bool VerifyAuthorization()
        {
            return !string.IsNullOrEmpty(UserNo) && !string.IsNullOrEmpty(UserToken);
        }
    }
}
