// Stand-in for the web catalog's REST API that ADKit calls: users, groups and memberships kept in
// memory, every request checked for its Bearer token, writes taken as multipart forms.
namespace Brivitro.Stubs.WebCatalog;

using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

/// <summary>
/// Build serves a CatalogStore over HTTP. A middleware answers 401 to any request whose
/// Authorization header is not exactly "Bearer " followed by the token, and every handler reads or
/// changes the store inside a lock on the store object. Users marked Deleted are left out of
/// /api/users and listed under /api/users/deleted. A created user gets the highest existing id plus
/// one, or 1 in an empty store.
/// </summary>
public class CatalogUser
{
    public int Id { get; set; }
    public string Login { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public string ExternalId { get; set; }
    public string Source { get; set; }

    [JsonIgnore]
    public bool Deleted { get; set; }
}

public record CatalogGroup(int Id, string Name);

public class CatalogStore
{
    public List<CatalogUser> Users { get; } = new();
    public List<CatalogGroup> Groups { get; } = new();
    public HashSet<(int UserId, int GroupId)> Memberships { get; } = new();

    /// <summary>
    /// Work for a synchronization against stubs/DirectoryServices/seed.ldif: jdoe to update,
    /// jsmith deleted (to restore), gone no longer in the directory, bkeep up to date, admin not
    /// from the directory.
    /// </summary>
    public static CatalogStore Seeded()
    {
        var store = new CatalogStore();
        store.Groups.Add(new CatalogGroup(1, "ADKit Users"));
        store.Groups.Add(new CatalogGroup(2, "Editors"));
        store.Users.Add(new CatalogUser { Id = 1, Login = "CORP\\jdoe", Name = "Jane D.", Email = "jdoe@old.example.com", ExternalId = "3f2a1c5e-8b4d-4e6f-9a01-1b2c3d4e5f01", Source = "AD" });
        store.Users.Add(new CatalogUser { Id = 2, Login = "corp\\JSMITH", Name = "John Smith", Source = "AD", Deleted = true });
        store.Users.Add(new CatalogUser { Id = 3, Login = "CORP\\gone", Name = "Gone User", ExternalId = "3f2a1c5e-8b4d-4e6f-9a01-1b2c3d4e5f99", Source = "AD" });
        store.Users.Add(new CatalogUser { Id = 4, Login = "CORP\\bkeep", Name = "Bob Keep", Email = "bob.keep@corp.example.com", ExternalId = "3f2a1c5e-8b4d-4e6f-9a01-1b2c3d4e5f04", Source = "AD" });
        store.Users.Add(new CatalogUser { Id = 5, Login = "admin", Name = "Administrator" });
        store.Memberships.UnionWith(new[] { (1, 1), (3, 1), (4, 1), (5, 2) });
        return store;
    }
}

public static class CatalogServer
{
    public static WebApplication Build(CatalogStore store, string url, string token)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        var app = builder.Build();
        app.Urls.Add(url);

        app.Use(async (context, next) =>
        {
            if (context.Request.Headers.Authorization != $"Bearer {token}")
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }

            await next(context);
        });

        app.MapGet("/api/groups", () => Locked(store, () => store.Groups.ToList()));
        app.MapGet("/api/users", (int? groupId) => Locked(store, () => store.Users
            .Where(x => !x.Deleted && (groupId == null || store.Memberships.Contains((x.Id, groupId.Value)))).ToList()));
        app.MapGet("/api/users/deleted", () => Locked(store, () => new { objects = store.Users.Where(x => x.Deleted).ToList() }));

        app.MapPost("/api/userswrite/create", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            return Locked(store, () =>
            {
                if (string.IsNullOrEmpty(form["login"]))
                {
                    return Results.BadRequest();
                }

                var user = new CatalogUser
                {
                    Id = store.Users.Select(x => x.Id).DefaultIfEmpty().Max() + 1,
                    Login = form["login"],
                    Source = form["source"],
                    ExternalId = form["externalId"],
                    Name = form["displayName"],
                };
                store.Users.Add(user);
                return Results.Text(user.Id.ToString());
            });
        });

        app.MapPost("/api/userswrite/update", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            return Locked(store, () =>
            {
                var user = store.Users.FirstOrDefault(x => x.Id.ToString() == form["id"]);
                if (user == null)
                {
                    return Results.NotFound();
                }

                // Only the fields sent change.
                user.Email = form.ContainsKey("email") ? form["email"] : user.Email;
                user.Login = form.ContainsKey("login") ? form["login"] : user.Login;
                user.Name = form.ContainsKey("displayName") ? form["displayName"] : user.Name;
                user.ExternalId = form.ContainsKey("externalId") ? form["externalId"] : user.ExternalId;
                user.Source = form.ContainsKey("source") ? form["source"] : user.Source;
                return Results.Ok();
            });
        });

        app.MapPost("/api/userswrite/{id:int}/restore", (int id) => SetDeleted(store, id, false));
        app.MapPost("/api/userswrite/{id:int}/delete", (int id) => SetDeleted(store, id, true));
        app.MapPost("/api/usergroupswrite/create", async (HttpRequest request) => SetMembership(store, await request.ReadFormAsync(), true));
        app.MapPost("/api/usergroupswrite/delete", async (HttpRequest request) => SetMembership(store, await request.ReadFormAsync(), false));
        return app;
    }

    private static T Locked<T>(CatalogStore store, Func<T> action)
    {
        lock (store)
        {
            return action();
        }
    }

    private static IResult SetDeleted(CatalogStore store, int id, bool deleted) => Locked(store, () =>
    {
        var user = store.Users.FirstOrDefault(x => x.Id == id);
        if (user == null)
        {
            return Results.NotFound();
        }

        user.Deleted = deleted;
        return Results.Ok();
    });

    private static IResult SetMembership(CatalogStore store, IFormCollection form, bool member) => Locked(store, () =>
    {
        if (!int.TryParse(form["userId"], out var userId) || !int.TryParse(form["groupId"], out var groupId)
            || !store.Users.Any(x => x.Id == userId) || !store.Groups.Any(x => x.Id == groupId))
        {
            return Results.NotFound();
        }

        if (member)
        {
            store.Memberships.Add((userId, groupId));
        }
        else
        {
            store.Memberships.Remove((userId, groupId));
        }

        return Results.Ok();
    });
}
