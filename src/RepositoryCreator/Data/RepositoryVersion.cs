namespace RepositoryCreator.Data
{
    /// <summary>
    /// Version of a repository's schema: major version and update, as in the program's settings.
    /// </summary>
    public class RepositoryVersion
    {
        public int Version { get; set; }
        public int Update { get; set; }
    }
}
