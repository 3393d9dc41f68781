// Stand-in for System.DirectoryServices (Windows only): DirectoryEntry, its properties and
// DirectorySearcher, with the members ADKit calls, over System.DirectoryServices.Protocols.
namespace System.DirectoryServices;

using System.Net;
using System.DirectoryServices.Protocols;

public class DirectoryEntry : IDisposable
{
    private readonly string server;
    private readonly string distinguishedName;
    private readonly NetworkCredential credential;
    private readonly bool ownsConnection;
    private LdapConnection connection;
    private PropertyCollection properties;

    /// <summary>
    /// Path is LDAP://host[:port]/dn; the dn "RootDSE" names the root DSE.
    /// </summary>
    public DirectoryEntry(string path, string username, string password)
    {
        if (!path.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException($"Not an LDAP path: {path}");
        }

        var rest = path.Substring("LDAP://".Length);
        var slash = rest.IndexOf('/');
        this.server = slash < 0 ? rest : rest[..slash];
        var dn = slash < 0 ? "" : rest[(slash + 1)..];
        this.distinguishedName = string.Equals(dn, "RootDSE", StringComparison.OrdinalIgnoreCase) ? "" : dn;
        this.credential = new NetworkCredential(username, password);
        this.ownsConnection = true;
    }

    internal DirectoryEntry(DirectoryEntry source, string distinguishedName, SearchResultEntry entry = null)
    {
        this.server = source.server;
        this.credential = source.credential;
        this.connection = source.Connection;
        this.distinguishedName = distinguishedName;
        this.properties = entry == null ? null : new PropertyCollection(entry);
    }

    public string Path => $"LDAP://{this.server}/{this.distinguishedName}";

    /// <summary>
    /// A missing entry throws InvalidOperationException here, while System.DirectoryServices throws
    /// a COMException when it cannot bind to the entry.
    /// </summary>
    public PropertyCollection Properties =>
        this.properties ??= new PropertyCollection(
            this.Search(this.distinguishedName, "(objectClass=*)", SearchScope.Base).FirstOrDefault()
            ?? throw new InvalidOperationException($"No directory entry: {this.Path}"));

    /// <summary>
    /// The entry's structural object class, as AD gives its most specific class.
    /// </summary>
    public string SchemaClassName => this.Properties["structuralObjectClass"].FirstOrDefault()?.ToString();

    public DirectoryEntry Parent => new DirectoryEntry(this, ParentName(this.distinguishedName));

    private LdapConnection Connection
    {
        get
        {
            if (this.connection == null)
            {
                var colon = this.server.LastIndexOf(':');
                var identifier = colon < 0
                    ? new LdapDirectoryIdentifier(this.server, 389)
                    : new LdapDirectoryIdentifier(this.server[..colon], int.Parse(this.server[(colon + 1)..]));
                this.connection = new LdapConnection(identifier, this.credential,
                    string.IsNullOrEmpty(this.credential.UserName) ? AuthType.Anonymous : AuthType.Basic);
                this.connection.SessionOptions.ProtocolVersion = 3;
                this.connection.Bind();
            }

            return this.connection;
        }
    }

    /// <summary>
    /// Entries under this one (subtree) that match the LDAP filter.
    /// </summary>
    internal IEnumerable<DirectoryEntry> FindAll(string filter, params string[] propertiesToLoad) =>
        this.Search(this.distinguishedName, filter, SearchScope.Subtree, propertiesToLoad)
            .Select(e => new DirectoryEntry(this, e.DistinguishedName, e));

    private IEnumerable<SearchResultEntry> Search(string baseName, string filter, SearchScope scope, params string[] propertiesToLoad)
    {
        var attributes = propertiesToLoad?.Length > 0 ? propertiesToLoad : new[] { "*", "structuralObjectClass" };
        var response = (SearchResponse)this.Connection.SendRequest(new SearchRequest(baseName, filter, scope, attributes));
        return response.Entries.Cast<SearchResultEntry>();
    }

    private static string ParentName(string dn)
    {
        // The first comma that is not escaped ends the entry's own RDN.
        for (var i = 0; i < dn.Length; i++)
        {
            if (dn[i] == '\\')
            {
                i++;
            }
            else if (dn[i] == ',')
            {
                return dn[(i + 1)..].TrimStart();
            }
        }

        return "";
    }

    public void Dispose()
    {
        if (this.ownsConnection)
        {
            this.connection?.Dispose();
        }
    }
}

/// <summary>
/// Attribute values by name (case-insensitive); a missing attribute gives an empty collection.
/// </summary>
public class PropertyCollection
{
    private readonly Dictionary<string, PropertyValueCollection> values = new(StringComparer.OrdinalIgnoreCase);

    internal PropertyCollection(SearchResultEntry entry)
    {
        // AD keeps the entry's own name as an attribute.
        this.values["distinguishedName"] = new PropertyValueCollection { entry.DistinguishedName };
        foreach (DirectoryAttribute attribute in entry.Attributes.Values)
        {
            // objectGUID is binary in AD; everything else ADKit reads is text.
            var type = string.Equals(attribute.Name, "objectGUID", StringComparison.OrdinalIgnoreCase) ? typeof(byte[]) : typeof(string);
            var collection = new PropertyValueCollection();
            collection.AddRange(attribute.GetValues(type));
            this.values[attribute.Name] = collection;
        }
    }

    public PropertyValueCollection this[string propertyName] =>
        this.values.TryGetValue(propertyName, out var collection) ? collection : new PropertyValueCollection();
}

public class PropertyValueCollection : List<object>
{
}

public class DirectorySearcher
{
    private readonly DirectoryEntry searchRoot;
    private readonly string filter;
    private readonly string[] propertiesToLoad;

    public DirectorySearcher(DirectoryEntry searchRoot, string filter, string[] propertiesToLoad)
    {
        this.searchRoot = searchRoot;
        this.filter = filter;
        this.propertiesToLoad = propertiesToLoad;
    }

    public SearchResult FindOne()
    {
        var entry = this.searchRoot.FindAll(this.filter, this.propertiesToLoad).FirstOrDefault();
        return entry == null ? null : new SearchResult(entry.Properties);
    }
}

public class SearchResult
{
    internal SearchResult(PropertyCollection properties)
    {
        this.Properties = properties;
    }

    public PropertyCollection Properties { get; }
}
