/*
 * Wraps the web catalog HTTP API in one HttpClient that sends the configured token as a bearer
 * header. Reads go through GetFromWebCatalogImplAsync, which builds the URL under the base path
 * and deserializes the JSON. Writes post multipart forms through PostAsync. In simulation mode
 * each public write method skips its HTTP calls but still prints its message and applies the same
 * in-memory changes. The instance owns the HttpClient and must be disposed.
 */
namespace Brivitro.ADKit.Connections;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using Brivitro.ADKit.Configurations;
using Brivitro.ADKit.Exceptions;

public sealed class WebCatalogConnection : IDisposable
{
    private const string DEFAULT_SCHEMA = "https";

    private readonly bool simulation;
    private readonly bool debug;
    private readonly Outputs outputs;
    private readonly APIConfiguration api;
    private readonly HttpClient httpClient;
    private readonly Uri baseUri;
    private readonly string commonPath;

    public WebCatalogConnection(APIConfiguration api, CliOptions options, Outputs outputs)
    {
        this.simulation = options.Simulate;
        this.debug = options.Debug;
        this.outputs = outputs;
        this.api = api;
        baseUri = FixSchema(this.api.Url);

        // Remove the trailing slash and let others to start paths with the leading one.
        commonPath = baseUri.LocalPath.TrimEnd('/');
        
        httpClient = new HttpClient()
                         {
                             BaseAddress = baseUri,
                         };
        httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
            "Bearer",
            this.api.Token);
    }

    public async Task<IEnumerable<WebCatalogUser>> GetUsersAsync()
    {
        return await this.GetFromWebCatalogImplAsync<WebCatalogUser[]>("/api/users");
    }

    public async Task<IEnumerable<WebCatalogUser>> GetDeletedUsersAsync()
    {
        // This endpoint wraps its users in an objects array. A null envelope or array becomes an
        // empty list, and each returned user is flagged as deleted.
        var deletedUsersCollection = await this.GetFromWebCatalogImplAsync<DeletedUsersCollection>("/api/users/deleted");

        var webCatalogUsers = deletedUsersCollection?.Objects?.ToList() ?? new List<WebCatalogUser>();

        webCatalogUsers.ForEach(x => x.IsDeleted = true);

        return webCatalogUsers;
    }

    public async Task<IEnumerable<WebCatalogGroup>> GetGroupsAsync()
    {
        return await this.GetFromWebCatalogImplAsync<WebCatalogGroup[]>("/api/groups");
    }

    public async Task<IEnumerable<WebCatalogUser>> GetUsersInGroupAsync(int groupId)
    {
        // Calls the same users endpoint, filtered by a groupId query parameter, and flags each
        // result as a group member.
        var users = (await this.GetFromWebCatalogAsync<WebCatalogUser[]>("/api/users", ("groupId", groupId.ToString()))).ToList();
        users.ForEach(x => x.IsInWebGroup = true);
        return users;
    }

    public async Task<WebCatalogUser> CreateUserAsync(ADUser adUser)
    {
        // Stays 0 in simulation mode, so the returned placeholder user has no real id.
        var newUserId = 0;
        if (!simulation)
        {
            using (var formContent =
                new MultipartFormDataContent
                    {
                        { new StringContent(adUser.Login), "login" },
                        { new StringContent(ADUser.AD_USER_SOURCE), "source" }
                    })
            {
                // Add optional detals.
                formContent.AddNotEmptyContent(adUser.ExternalId, "externalId");
                formContent.AddNotEmptyContent(adUser.DisplayName, "displayName");

                // Create the user
                var response = await this.PostAsync("/api/userswrite/create", formContent);
                // The create endpoint answers with the new id as plain text, and a non-numeric
                // body throws. Only after a valid id does the follow-up update set the email and
                // the other optional fields.
                var success = int.TryParse(await response.Content.ReadAsStringAsync(), out newUserId);
                if (!success)
                {
                    throw new ADKitException($"Failed to create user: {adUser.Login}");
                }

                // Update optional parameters.
                await this.UpdateUserImplAsync(adUser, newUserId);
            }
        }

        outputs.Print($"Created user: {adUser.Login}");
        return new WebCatalogUser()
                 {
                     Id = newUserId,
                     Login = adUser.Login,
                     ExternalId = adUser.ExternalId,
                     Source = ADUser.AD_USER_SOURCE,
                 };
    }

    public async Task RestoreUserAsync(ADUser adUser)
    {
        // There is nothing to restore without a matched web user. The user keeps its web id, and
        // IsDeleted is cleared even in simulation.
        if (adUser.WebUser == null)
        {
            return;
        }

        // Restore deleted users.
        if (!simulation)
        {
            (await this.PostAsync($"/api/userswrite/{adUser.WebUser.Id}/restore")).EnsureSuccessStatusCode();
            // Update optional parameters.
            await this.UpdateUserImplAsync(adUser, adUser.WebUser.Id);
        }

        outputs.Print($"Restored user: {adUser.WebUser.Login}");
        adUser.WebUser.IsDeleted = false;
    }
    
    private async Task UpdateUserImplAsync(ADUser adUser, int userId)
    {
        using var formContent = new MultipartFormDataContent
                                    {
                                        { new StringContent(userId.ToString()), "id" },
                                    };

        // Determine the user login.
        var login = string.Equals(adUser.Login, adUser.WebUser?.Login, StringComparison.OrdinalIgnoreCase) ? adUser.WebUser?.Login : adUser.Login;
        
        formContent.AddNotEmptyContent(adUser.EmailAddress, "email");
        formContent.AddNotEmptyContent(login, "login");
        formContent.AddNotEmptyContent(adUser.DisplayName, "displayName");
        formContent.AddNotEmptyContent(adUser.ExternalId, "externalId");
        formContent.AddNotEmptyContent(ADUser.AD_USER_SOURCE, "source");
        
        var response = await this.PostAsync("/api/userswrite/update", formContent);
        // A non-success status throws HttpRequestException, which also aborts CreateUserAsync and
        // RestoreUserAsync after their first request has succeeded.
        response.EnsureSuccessStatusCode();
    }

    public async Task AddToGroupAsync(WebCatalogUser webUser, WebCatalogGroup group)
    {
        if (!simulation)
        {
            using var formContent = new MultipartFormDataContent();
            formContent.Add(new StringContent(webUser.Id.ToString()), "userId");
            formContent.Add(new StringContent(group.Id.ToString()), "groupId");

            (await this.PostAsync("/api/usergroupswrite/create", formContent)).EnsureSuccessStatusCode();
        }

        outputs.Print($"Added user {webUser.Login} to web catalog group {group.Name}");
        webUser.IsInWebGroup = true;
    }

    public async Task RemoveUserFromGroupAsync(WebCatalogUser webUser, WebCatalogGroup group)
    {
        if (!simulation)
        {
            using var formContent = new MultipartFormDataContent();
            formContent.Add(new StringContent(webUser.Id.ToString()), "userId");
            formContent.Add(new StringContent(group.Id.ToString()), "groupId");

            (await this.PostAsync("/api/usergroupswrite/delete", formContent)).EnsureSuccessStatusCode();
        }

        outputs.Print($"Removed user {webUser.Login} from web catalog group {group.Name}");
    }

    public async Task<bool> UpdateUserAsync(ADUser adUser, int userId)
    {
        if (!simulation)
        {
            await this.UpdateUserImplAsync(adUser, userId);
        }

        outputs.Print($"Updated user: {adUser.Login}");
        // Always returns true; failures surface as exceptions from the update request.
        return true;
    }

    public async Task DeleteUserAsync(WebCatalogUser webUser)
    {
        if (!simulation)
        {
            (await this.PostAsync($"/api/userswrite/{webUser.Id}/delete")).EnsureSuccessStatusCode();
        }

        outputs.Print($"Deleted user: {webUser.Login}");
    }

    public async Task<List<WebCatalogUser>> GetUsersToSynchronizeAsync(WebCatalogGroup group)
    {
        // The three requests start before any of them is awaited, so they run concurrently.
        var inGroup = GetUsersInGroupAsync(group.Id);
        var allWebUsers = GetUsersAsync();
        var deletedUsers = GetDeletedUsersAsync();

        var webUsers = new List<WebCatalogUser>();
        webUsers.AddRange(await inGroup);
        // Group members come first, and a user from the full list is added only if no entry
        // already has its id. For example, members 1 and 2 plus all users 1, 2 and 3 give 1, 2, 3,
        // with only 1 and 2 flagged. Deleted users are appended without this check.
        webUsers.AddRange((await allWebUsers).Where(x => !webUsers.Exists(y => y.Id == x.Id)));
        webUsers.AddRange(await deletedUsers);
        return webUsers;
    }

    private async Task<T> GetFromWebCatalogAsync<T>(string requestUri, params (string, string)[] parameters)
    {
        return await this.GetFromWebCatalogImplAsync<T>(requestUri, parameters);
    }

    private async Task<T> GetFromWebCatalogImplAsync<T>(
        string requestUri,
        IEnumerable<(string key, string value)> parameters = null)
    {
        // Appends the request path under commonPath on the base address. For example, commonPath
        // /catalog and /api/users give /catalog/api/users.
        var urlBuilder = new UriBuilder(this.baseUri)
                         {
                             Path = this.CombineUris(this.commonPath, requestUri).TrimEnd('/'),
                         };

        if (parameters != null)
        {
            // An empty parsed query gives a collection whose ToString URL-encodes the added pairs,
            // for example groupId=5.
            NameValueCollection queryString = HttpUtility.ParseQueryString(string.Empty);
            foreach ((string key, string value) in parameters)
            {
                queryString.Add(key, value);
            }

            urlBuilder.Query = queryString.ToString();
        }

        // GetStringAsync throws HttpRequestException on a non-success status, before any
        // deserialization.
        var response = await this.httpClient.GetStringAsync(urlBuilder.Uri);

        // A JSON null body and a parse failure both throw ADKitException. Only with debug on does
        // the message include the raw response and the request path.
        var exceptionMessage = "Couldn't deserialize web catalog response";
        
        try
        {
            var result = JsonSerializer.Deserialize<T>(response);
            if (result != null)
            {
                return result;
            }
        }
        catch (Exception e)
        {
            if (this.debug)
            {
                exceptionMessage += $": '{response}' for request {requestUri}";
            }

            throw new ADKitException(exceptionMessage, e);
        }

        if (this.debug)
        {
            exceptionMessage += $": '{response}' for request {requestUri}";
        }
        throw new ADKitException(exceptionMessage);
    }
    
    private async Task<HttpResponseMessage> PostAsync(string requestUri, MultipartFormDataContent formContent = null)
    {
        var urlBuilder = new UriBuilder(this.baseUri)
                         {
                             Path = this.CombineUris(this.commonPath, requestUri).TrimEnd('/'),
                         };
        // The status is not checked here; each caller decides whether to call
        // EnsureSuccessStatusCode. A null formContent posts with no body.
        return await this.httpClient.PostAsync(urlBuilder.Uri, formContent);
    }

    private static Uri FixSchema(string apiUri)
    {
        if (Uri.TryCreate(apiUri, UriKind.Absolute, out var uri))
        {
            if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
            {
                return uri;
            }
        }

        if (Uri.TryCreate($"{DEFAULT_SCHEMA}://{apiUri}", UriKind.Absolute, out uri))
        {
            return uri;
        }

        throw new ADKitException($"Wrong url: {apiUri}");
    }

    /// <summary>
    /// Joins two path pieces with exactly one slash between them. An empty first piece gives a
    /// leading slash: '' and /api/users give /api/users.
    /// </summary>
    private string CombineUris(string uri1, string uri2)
    {
        uri1 = uri1.TrimEnd('/');
        uri2 = uri2.TrimStart('/');
        return string.Format("{0}/{1}", uri1, uri2);
    }
    
    public void Dispose()
    {
        this.httpClient.Dispose();
    }
}
