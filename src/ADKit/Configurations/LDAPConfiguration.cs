/*
 * Copies the six LDAP keys (host, port, domain, container, user name and password) from one
 * configuration section into string properties, with no validation or conversion.
 */
namespace Brivitro.ADKit.Configurations;

using Microsoft.Extensions.Configuration;

public class LDAPConfiguration
{
    public const string KEY_NAME_HOST = "HOST";
    public const string KEY_NAME_PORT = "PORT";
    public const string KEY_NAME_DOMAIN = "DOMAIN";
    public const string KEY_NAME_CONTAINER = "CONTAINER";
    public const string KEY_NAME_USERNAME = "USERNAME";
    public const string KEY_NAME_PASSWORD = "PASSWORD";

    /// <summary>
    /// Unlike the API section, no key here is required. The section indexer returns null for a
    /// missing key, so any property may be null, and Port stays an unparsed string.
    /// </summary>
    public LDAPConfiguration(IConfigurationSection section)
    {
        // LDAP_HOST
        this.Host = section[KEY_NAME_HOST];

        // LDAP_PORT
        this.Port = section[KEY_NAME_PORT];

        // LDAP_DOMAIN
        this.Domain = section[KEY_NAME_DOMAIN];

        // LDAP_CONTAINER
        this.Container = section[KEY_NAME_CONTAINER];
        
        // LDAP_USERNAME
        this.UserName = section[KEY_NAME_USERNAME];
        
        // LDAP_PASSWORD
        this.Password = section[KEY_NAME_PASSWORD];
    }

    public string Host { get; set; }
    
    public string Port { get; set; }
    
    public string Domain { get; set; }
    
    public string Container { get; set; }
    
    public string UserName { get; set; }
    
    public string Password { get; set; }
}
