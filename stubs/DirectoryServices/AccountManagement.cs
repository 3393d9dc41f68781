// Stand-in for System.DirectoryServices.AccountManagement (Windows only): listing the user
// accounts of a container, with the members ADKit calls, over the DirectoryEntry stand-in.
namespace System.DirectoryServices.AccountManagement;

public enum ContextType
{
    Domain,
}

public class PrincipalContext : IDisposable
{
    /// <summary>
    /// Name is host[:port]; container is the DN the accounts are searched under.
    /// </summary>
    public PrincipalContext(ContextType contextType, string name, string container, string userName, string password)
    {
        this.Container = new DirectoryEntry($"LDAP://{name}/{container}", userName, password);
    }

    internal DirectoryEntry Container { get; }

    public void Dispose()
    {
        this.Container.Dispose();
    }
}

public class UserPrincipal
{
    private readonly DirectoryEntry entry;

    /// <summary>
    /// A query filter for PrincipalSearcher: every user account of the context.
    /// </summary>
    public UserPrincipal(PrincipalContext context)
    {
        this.Context = context;
    }

    internal UserPrincipal(DirectoryEntry entry)
    {
        this.entry = entry;
    }

    public PrincipalContext Context { get; }

    public Guid? Guid => this.entry?.Properties["objectGUID"].FirstOrDefault() is byte[] bytes ? new Guid(bytes) : null;

    public object GetUnderlyingObject() => this.entry;
}

public class PrincipalSearcher
{
    private readonly UserPrincipal queryFilter;

    public PrincipalSearcher(UserPrincipal queryFilter)
    {
        this.queryFilter = queryFilter;
    }

    public IEnumerable<UserPrincipal> FindAll() =>
        this.queryFilter.Context.Container.FindAll("(objectClass=user)").Select(e => new UserPrincipal(e));
}
