/*
 * Stores the login name, database and host for the administrator connection and for the Brivitro
 * connection as plain settable strings, with no checks or behaviour of its own.
 */
namespace AdministratorPanel.DataClasses
{
    /// <summary>
    /// Connection details for two sessions: the administrator one and the Brivitro one.
    /// </summary>
    public class LoginInfo
    {
        #region Properties
        public string AdminLogin { get; set; }
        public string AdminDatabase { get; set; }
        public string AdminHost { get; set; }
        public string BrivitroLogin { get; set; }
        public string BrivitroDatabase { get; set; }
        public string BrivitroHost { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Every field starts as an empty string, so code reading a default instance never meets
        /// null.
        /// </summary>
        public LoginInfo()
        {
            AdminLogin = string.Empty;
            AdminDatabase = string.Empty;
            AdminHost = string.Empty;
            BrivitroLogin = string.Empty;
            BrivitroDatabase = string.Empty;
            BrivitroHost = string.Empty;
        }

        /// <summary>
        /// Values are stored as given, null included, without validation.
        /// </summary>
        public LoginInfo(string adminLogin, string adminDatabase, string adminHost, string brivitroLogin, string brivitroDatabase, string brivitroHost)
        {
            AdminLogin = adminLogin;
            AdminDatabase = adminDatabase;
            AdminHost = adminHost;

            BrivitroLogin = brivitroLogin;
            BrivitroDatabase = brivitroDatabase;
            BrivitroHost = brivitroHost;
        }
        #endregion
    }
}
