namespace Brivitro.ADKit.Configurations;

using Microsoft.Extensions.Configuration;

/// <summary>
/// Reads the [SETTINGS] section: which directory attributes fill the catalog user, how the login's
/// domain is named, and the catalog group the directory users belong to.
/// </summary>
public class SettingsConfiguration
{
    public const string KEY_NAME_AD_DISPLAY_NAME = "AD_DISPLAY_NAME";
    public const string KEY_NAME_AD_EMAIL = "AD_EMAIL";
    public const string KEY_NAME_USE_NETBIOS_NAME = "USE_NETBIOS_NAME";
    public const string KEY_NAME_WEB_CATALOG_GROUP = "WEB_CATALOG_GROUP";

    public SettingsConfiguration(IConfigurationSection section, Outputs outputs)
    {
        // Directory attribute for the display name, e.g. displayName.
        this.AdDisplayName = Configuration.GetRequiredValue<string>(section, KEY_NAME_AD_DISPLAY_NAME);

        // Directory attribute for the email, e.g. mail; optional.
        this.AdEmail = Configuration.GetNotRequiredValue<string>(section, KEY_NAME_AD_EMAIL);
        if (string.IsNullOrEmpty(this.AdEmail))
        {
            outputs.Print($"{KEY_NAME_AD_EMAIL} is not set: email addresses are not synchronized");
        }

        // true: logins are NETBIOS\sam; false: the domain entry's name.
        this.UseNetbiosName = Configuration.GetNotRequiredValue<bool>(section, KEY_NAME_USE_NETBIOS_NAME);

        // Name of the catalog group that holds the directory users.
        this.WebCatalogGroup = Configuration.GetRequiredValue<string>(section, KEY_NAME_WEB_CATALOG_GROUP);
    }

    public string AdDisplayName { get; set; }

    public string AdEmail { get; set; }

    public bool UseNetbiosName { get; set; }

    public string WebCatalogGroup { get; set; }
}
