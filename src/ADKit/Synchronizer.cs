namespace Brivitro.ADKit;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.ADKit.Configurations;
using Brivitro.ADKit.Connections;
using Brivitro.ADKit.Exceptions;

/// <summary>
/// Makes the catalog's directory users and the members of the catalog group follow the directory.
/// </summary>
public static class Synchronizer
{
    public static async Task SynchronizeAsync(Configuration configuration, WebCatalogConnection web, ADConnection adConnection)
    {
        var groupName = configuration.Settings.WebCatalogGroup;
        var group = (await web.GetGroupsAsync()).FirstOrDefault(x => string.Equals(x.Name, groupName, StringComparison.OrdinalIgnoreCase))
            ?? throw new ADKitException($"Web catalog group not found: {groupName}");
        var webUsers = await web.GetUsersToSynchronizeAsync(group);
        var adUsers = adConnection.GetUsers().Select(x => new ADUser(x, adConnection, configuration)).ToList();

        // Link each directory user to its catalog user.
        foreach (var adUser in adUsers)
        {
            adUser.WebUser = FindWebUser(webUsers, adUser.ExternalId, adUser.Login);
            if (adUser.WebUser != null)
            {
                adUser.WebUser.AdUser = adUser;
            }
        }

        foreach (var adUser in adUsers)
        {
            var webUser = adUser.WebUser;
            if (webUser == null)
            {
                webUser = await web.CreateUserAsync(adUser);
            }
            else if (webUser.IsDeleted)
            {
                await web.RestoreUserAsync(adUser);
            }
            else if (IsChanged(adUser, webUser))
            {
                await web.UpdateUserAsync(adUser, webUser.Id);
            }

            if (!webUser.IsInWebGroup)
            {
                await web.AddToGroupAsync(webUser, group);
            }
        }

        // Catalog users from the directory that are gone from it.
        foreach (var webUser in webUsers.Where(x => x.AdUser == null && string.Equals(x.Source, ADUser.AD_USER_SOURCE, StringComparison.OrdinalIgnoreCase)))
        {
            if (webUser.IsInWebGroup)
            {
                await web.RemoveUserFromGroupAsync(webUser, group);
            }

            if (!webUser.IsDeleted)
            {
                await web.DeleteUserAsync(webUser);
            }
        }
    }

    /// <summary>
    /// The catalog user not yet linked with the external id, else with the login (both
    /// case-insensitive); an active user before a deleted one.
    /// </summary>
    public static WebCatalogUser FindWebUser(IEnumerable<WebCatalogUser> webUsers, string externalId, string login)
    {
        var candidates = webUsers.Where(x => x.AdUser == null).OrderBy(x => x.IsDeleted).ToList();
        return candidates.FirstOrDefault(x => !string.IsNullOrEmpty(externalId) && string.Equals(x.ExternalId, externalId, StringComparison.OrdinalIgnoreCase))
            ?? candidates.FirstOrDefault(x => string.Equals(x.Login, login, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// An update sends only the directory's non-empty values, so only those count as changes;
    /// logins and external ids compare case-insensitively.
    /// </summary>
    public static bool IsChanged(ADUser adUser, WebCatalogUser webUser)
    {
        return Differs(adUser.DisplayName, webUser.Name, StringComparison.Ordinal)
            || Differs(adUser.EmailAddress, webUser.Email, StringComparison.Ordinal)
            || Differs(adUser.Login, webUser.Login, StringComparison.OrdinalIgnoreCase)
            || Differs(adUser.ExternalId, webUser.ExternalId, StringComparison.OrdinalIgnoreCase)
            || Differs(ADUser.AD_USER_SOURCE, webUser.Source, StringComparison.Ordinal);
    }

    private static bool Differs(string adValue, string webValue, StringComparison comparison)
    {
        return !string.IsNullOrEmpty(adValue) && !string.Equals(adValue, webValue, comparison);
    }
}
