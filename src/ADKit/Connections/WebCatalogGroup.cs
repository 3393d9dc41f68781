/*
 * JSON shape of a web catalog group: its numeric id and its name.
 */
namespace Brivitro.ADKit.Connections;

using System.Text.Json.Serialization;

public class WebCatalogGroup
{
    [JsonPropertyName("id")]
    public int Id { get; set; }
    
    [JsonPropertyName("name")]
    public string Name { get; set; }
}
