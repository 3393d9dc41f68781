namespace Brivitro.ADKit.Connections;

using System.Net.Http;

public static class MultipartFormDataContentExtensions
{
    /// <summary>
    /// Adds the value as a form field only when it is not empty.
    /// </summary>
    public static void AddNotEmptyContent(this MultipartFormDataContent content, string value, string name)
    {
        if (!string.IsNullOrEmpty(value))
        {
            content.Add(new StringContent(value), name);
        }
    }
}
