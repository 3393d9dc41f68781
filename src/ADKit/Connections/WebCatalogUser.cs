/*
 * JSON shape of a web catalog user. The first six properties map to the API's JSON keys. IsDeleted
 * and IsInWebGroup are set in code by the connection, according to which endpoint returned the
 * user.
 */
namespace Brivitro.ADKit.Connections;

using System.Text.Json.Serialization;

public class WebCatalogUser
{
    [JsonPropertyName("login")]
    public string Login { get; set; }
    
    [JsonPropertyName("id")]
    public int Id { get; set; }
    
    [JsonPropertyName("name")]
    public string Name { get; set; }
    
    [JsonPropertyName("email")]
    public string Email { get; set; }

    [JsonPropertyName("externalId")]
    public string ExternalId { get; set; }
    
    [JsonPropertyName("source")]
    public string Source { get; set; }

    public bool IsDeleted { get; set; }

    public bool IsInWebGroup { get; set; }

    public ADUser AdUser { get; set; }
}
