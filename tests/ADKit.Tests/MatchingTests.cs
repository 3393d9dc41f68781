/*
 * Checks how entries from the seeded directory become ADUser objects under a written
 * configuration, how Synchronizer.FindWebUser picks a catalog user for a directory user, and which
 * differences Synchronizer.IsChanged counts. Each configuration variant is produced by editing the
 * configuration text before it is loaded. The FindWebUser checks build catalog users by hand, and
 * only the last one needs a directory user, which it takes from the seed.
 */
namespace Brivitro.ADKit.Tests;

using Brivitro.ADKit.Configurations;
using Brivitro.ADKit.Connections;
using Xunit;

/// <summary>
/// How directory users are read and linked to catalog users, and what counts as a change.
/// </summary>
public class MatchingTests
{
    /// <summary>
    /// Applies editConfig to the configuration text that CatalogRun.WriteConfig writes, then loads
    /// that file and wraps every directory entry in an ADUser. The file is deleted in the finally
    /// block even when loading or reading fails.
    /// </summary>
    private static List<ADUser> LoadAdUsers(Func<string, string> editConfig)
    {
        var path = CatalogRun.WriteConfig(editConfig);
        try
        {
            var configuration = Configuration.Load(new CliOptions { Input = path }, new Outputs(TextWriter.Null));
            using var adConnection = new ADConnection(configuration.LDAP);
            return adConnection.GetUsers().Select(x => new ADUser(x, adConnection, configuration)).ToList();
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Theory]
    [InlineData("true", "CORP\\jdoe")]
    [InlineData("false", "corp\\jdoe")]
    public void Login_UsesTheNetbiosNameOrTheDomainName(string useNetbiosName, string login)
    {
        // Only the USE_NETBIOS_NAME setting is changed. The case of the expected login shows which
        // name was used: "CORP\\jdoe" with true, "corp\\jdoe" with false.
        var users = LoadAdUsers(x => x.Replace("USE_NETBIOS_NAME=true", $"USE_NETBIOS_NAME={useNetbiosName}"));

        var jane = Assert.Single(users, x => x.Login == login);
        Assert.Equal(("Jane Doe", "jane.doe@corp.example.com", "3f2a1c5e-8b4d-4e6f-9a01-1b2c3d4e5f01"), (jane.DisplayName, jane.EmailAddress, jane.ExternalId));
    }

    [Fact]
    public void FindWebUser_TakesTheExternalIdThenTheLogin_ActiveAndUnlinkedFirst()
    {
        var byLogin = new WebCatalogUser { Id = 1, Login = "CORP\\jdoe" };
        var byId = new WebCatalogUser { Id = 2, Login = "CORP\\other", ExternalId = "ABC" };
        var deleted = new WebCatalogUser { Id = 3, Login = "CORP\\jdoe", IsDeleted = true };

        // The external id matches regardless of case and takes precedence over the login. "abc"
        // finds byId even though byLogin matches the login, while "xyz" matches nobody and the
        // lookup falls back to the login.
        Assert.Same(byId, Synchronizer.FindWebUser(new[] { byLogin, byId }, "abc", "corp\\JDOE"));
        Assert.Same(byLogin, Synchronizer.FindWebUser(new[] { byLogin, byId }, "xyz", "corp\\JDOE"));
        // The deleted user comes first in the list, but the active byLogin is still chosen.
        Assert.Same(byLogin, Synchronizer.FindWebUser(new[] { deleted, byLogin }, null, "CORP\\jdoe"));
        Assert.Null(Synchronizer.FindWebUser(new[] { byLogin, byId }, null, "CORP\\nobody"));

        // Once byLogin is linked to a directory user, the same lookup passes over it and returns
        // the deleted, unlinked user instead.
        byLogin.AdUser = LoadAdUsers(x => x).First();
        Assert.Same(deleted, Synchronizer.FindWebUser(new[] { deleted, byLogin }, null, "CORP\\jdoe"));
    }

    [Fact]
    public void IsChanged_CountsOnlyTheDirectoryValuesThatDiffer()
    {
        var jane = LoadAdUsers(x => x).Single(x => x.Login == "CORP\\jdoe");
        // Same() differs from jane only in the letter case of the login and the external id, so
        // the first assertion shows that case differences alone do not count as a change.
        WebCatalogUser Same() => new() { Login = "corp\\JDOE", Name = "Jane Doe", Email = "jane.doe@corp.example.com", ExternalId = jane.ExternalId.ToUpperInvariant(), Source = "AD" };

        Assert.False(Synchronizer.IsChanged(jane, Same()));
        var renamed = Same();
        renamed.Name = "Jane D.";
        Assert.True(Synchronizer.IsChanged(jane, renamed));
        var local = Same();
        // Clearing Source alone makes IsChanged true.
        local.Source = null;
        Assert.True(Synchronizer.IsChanged(jane, local));

        // Without AD_EMAIL the catalog's email is left as it is.
        var janeWithoutEmail = LoadAdUsers(x => x.Replace("AD_EMAIL=mail", "AD_EMAIL=")).Single(x => x.Login == "CORP\\jdoe");
        var otherEmail = Same();
        otherEmail.Email = "jane@elsewhere.example.com";
        Assert.False(Synchronizer.IsChanged(janeWithoutEmail, otherEmail));
    }
}
