namespace Brivitro.ADKit.Connections;

using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using Brivitro.ADKit.Configurations;

/// <summary>
/// The directory named by the [LDAP] section: HOST[:PORT], the CONTAINER that holds the user
/// accounts, and the account to bind with (DOMAIN\USERNAME when DOMAIN is set).
/// </summary>
public sealed class ADConnection : IDisposable
{
    private readonly string server;
    private readonly string userName;
    private readonly string password;
    private readonly PrincipalContext context;
    private readonly Dictionary<string, string> netbiosNames = new(StringComparer.OrdinalIgnoreCase);

    public ADConnection(LDAPConfiguration ldapConfig)
    {
        this.server = string.IsNullOrEmpty(ldapConfig.Port) ? ldapConfig.Host : $"{ldapConfig.Host}:{ldapConfig.Port}";
        this.userName = string.IsNullOrEmpty(ldapConfig.Domain) ? ldapConfig.UserName : $"{ldapConfig.Domain}\\{ldapConfig.UserName}";
        this.password = ldapConfig.Password;
        this.context = new PrincipalContext(ContextType.Domain, this.server, ldapConfig.Container, this.userName, this.password);
    }

    public List<UserPrincipal> GetUsers()
    {
        var searcher = new PrincipalSearcher(new UserPrincipal(this.context));
        return searcher.FindAll().OfType<UserPrincipal>().ToList();
    }

    /// <summary>
    /// The nETBIOSName of the domain's crossRef under CN=Partitions of the configuration naming
    /// context; null when there is none. Cached per domain.
    /// </summary>
    public string GetNetbiosNameForDomainEntry(DirectoryEntry domainEntry)
    {
        var domainName = ADHelper.GetPossibleValue(domainEntry, "distinguishedName");
        if (!this.netbiosNames.TryGetValue(domainName, out var netbiosName))
        {
            using var rootDse = new DirectoryEntry(ADHelper.CreateLDAPPath(this.server, "RootDSE"), this.userName, this.password);
            var configurationNamingContext = ADHelper.GetPossibleValue(rootDse, "configurationNamingContext");
            using var partitions = new DirectoryEntry(
                ADHelper.CreateLDAPPath(this.server, $"CN=Partitions,{configurationNamingContext}"), this.userName, this.password);
            var searcher = new DirectorySearcher(partitions, $"(&(objectClass=crossRef)(nCName={domainName}))", new[] { "nETBIOSName" });
            var result = searcher.FindOne();
            netbiosName = result?.Properties["nETBIOSName"].Count > 0 ? result.Properties["nETBIOSName"][0]?.ToString() : null;
            this.netbiosNames[domainName] = netbiosName;
        }

        return netbiosName;
    }

    public void Dispose()
    {
        this.context.Dispose();
    }
}
