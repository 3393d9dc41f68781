/*
 * Holds the API address and bearer token read from one configuration section; construction throws
 * MissingRequiredValueException if either key is missing or empty.
 */
namespace Brivitro.ADKit.Configurations;

using Microsoft.Extensions.Configuration;

public class APIConfiguration
{
    public const string KEY_NAME_URL = "URL";
    public const string KEY_NAME_TOKEN = "TOKEN";

    public APIConfiguration(IConfigurationSection section)
    {
        this.Url = Configuration.GetRequiredValue<string>(section, KEY_NAME_URL);
        this.Token = Configuration.GetRequiredValue<string>(section, KEY_NAME_TOKEN);
    }

    public string Url { get; set; }
    
    public string Token { get; set; }
}
