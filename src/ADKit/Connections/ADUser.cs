/*
 * Builds a snapshot of one directory user from a UserPrincipal. The display name and the optional
 * email come from the directory attributes named in the settings. The login is the domain name and
 * samAccountName joined with a backslash. The domain part is either the NetBIOS name from the
 * connection or the parent domain entry's name attribute, depending on UseNetbiosName. WebUser
 * links the snapshot to its matching web catalog user once one is found.
 */
namespace Brivitro.ADKit.Connections;

using System;
using System.DirectoryServices;
using Brivitro.ADKit.Configurations;
using Brivitro.ADKit.Exceptions;

public class ADUser
{
    public const string AD_USER_SOURCE = "AD";

    public ADUser(System.DirectoryServices.AccountManagement.UserPrincipal userPrincipal, ADConnection adConnection, Configuration configuration)
    {
        // The display-name attribute is required. The email attribute is optional, so an empty
        // AdEmail setting or a missing underlying entry yields null instead of an exception.
        this.DisplayName = GetValue(userPrincipal, configuration.Settings.AdDisplayName, SettingsConfiguration.KEY_NAME_AD_DISPLAY_NAME);
        
        this.EmailAddress = GetPossibleValue(userPrincipal, configuration.Settings.AdEmail, SettingsConfiguration.KEY_NAME_AD_EMAIL, false);

        this.Login = GetSamAccountWithDomain(userPrincipal, adConnection, configuration);
        this.Guid = userPrincipal.Guid;
    }

    /// <summary>
    /// For example, a domain named CORP and samAccountName jsmith give CORP\jsmith. A missing
    /// directory entry or an empty domain name throws.
    /// </summary>
    private static string GetSamAccountWithDomain(System.DirectoryServices.AccountManagement.UserPrincipal userPrincipal,
        ADConnection adConnection, Configuration configuration)
    {
        var dirEntry = userPrincipal.GetUnderlyingObject() as DirectoryEntry;
        if (dirEntry == null)
        {
            throw new ADKitException("Can't load properties from AD");
        }
        
        var nbName = GetDomainName(dirEntry, adConnection, configuration);
        if (string.IsNullOrEmpty(nbName))
        {
            throw new ADKitException("Can't load properties from AD");
        }
        var sam = GetPossibleValue(userPrincipal, "samAccountName", "Login");
        return $"{nbName}\\{sam}";
    }

    /// <summary>
    /// Resolves the underlying DirectoryEntry and hands the attribute read to ADHelper. When
    /// required is false, an empty field name or a missing entry returns null instead of throwing.
    /// </summary>
    private static string GetPossibleValue(System.DirectoryServices.AccountManagement.UserPrincipal userPrincipal, string fieldName, string keyName, bool required = true)
    {
        if (string.IsNullOrEmpty(fieldName))
        {
            if (required == false)
            {
                return null;
            }
            else
            {
                throw new MissingRequiredValueException(keyName);
            }
        }

        var dirEntry = userPrincipal.GetUnderlyingObject() as DirectoryEntry;
        if (dirEntry == null)
        {
            if (required == false)
            {
                return null;
            }
            else
            {
                throw new ADKitException("Can't load properties from AD");
            }
        }

        return ADHelper.GetPossibleValue(dirEntry, fieldName, required);
    }

    /// <summary>
    /// Walks up to the domain entry through ADHelper. With UseNetbiosName set, the connection
    /// translates that entry; otherwise the first value of its name attribute is used, and an
    /// absent value throws.
    /// </summary>
    private static string GetDomainName(DirectoryEntry dirEntry, ADConnection adConnection, Configuration configuration)
    {
        var parent = ADHelper.FindParentDomainEntry(dirEntry);
        if (configuration.Settings.UseNetbiosName)
        {
            return adConnection.GetNetbiosNameForDomainEntry(parent);
        }
        else
        {
            var property = parent.Properties["name"];
            if (property == null || property.Count == 0 || property[0] == null)
            {
                throw new ADKitException("Can't load properties from AD");
            }
            return property[0]?.ToString();
        }
    }

    private static string GetValue(System.DirectoryServices.AccountManagement.UserPrincipal userPrincipal, string fieldName, string keyName)
    {
        var result = GetPossibleValue(userPrincipal, fieldName, keyName);
        if (result == null)
        {
            throw new ADKitException($"Property {fieldName} does not have value");
        }
        return result;
    }

    public string DisplayName { get; }
    
    /// <summary>
    /// Optional.
    /// </summary>
    public string EmailAddress { get; }
    
    public string Login { get; }
    
    public Guid? Guid { get; }
    
    /// <summary>
    /// Guid as string (if available).
    /// </summary>
    public string ExternalId => this.Guid?.ToString();

    public WebCatalogUser WebUser { get; set; }

}
