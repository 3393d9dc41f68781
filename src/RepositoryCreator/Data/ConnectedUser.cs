namespace RepositoryCreator.Data
{
    /// <summary>
    /// A session connected to the repository database.
    /// </summary>
    public class ConnectedUser
    {
        public string Host { get; set; }
        public string Login { get; set; }
        public string Application { get; set; }
    }
}
