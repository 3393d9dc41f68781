namespace Brivitro.Classes
{
    /// <summary>
    /// The repository the editor logged in to, as the login window connected it.
    /// </summary>
    public static class LastConnectionInfo
    {
        public static string LAST_HOST;
        public static string LAST_DATABASE;
        public static string LAST_LOGIN;
    }
}
