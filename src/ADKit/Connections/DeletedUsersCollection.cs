/*
 * JSON envelope for the deleted-users endpoint, which returns its users under the objects key.
 */
namespace Brivitro.ADKit.Connections;

using System.Text.Json.Serialization;

public class DeletedUsersCollection
{
    [JsonPropertyName("objects")]
    public WebCatalogUser[] Objects { get; set; }
}
