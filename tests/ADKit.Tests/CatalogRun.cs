namespace Brivitro.ADKit.Tests;

using Brivitro.Stubs.WebCatalog;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

/// <summary>
/// A seeded web catalog stand-in on a free loopback port, and the shipped ADKit.conf (edited at
/// will) pointing at it; the directory is the stand-in that stubs/start.sh runs.
/// </summary>
public sealed class CatalogRun : IAsyncDisposable
{
    private readonly WebApplication app;

    private CatalogRun(Func<string, string> editConfig, string refusedPath)
    {
        this.app = CatalogServer.Build(this.Store, "http://127.0.0.1:0", "brivitro-catalog-token");
        if (refusedPath != null)
        {
            // This request fails as a server error.
            this.app.Use(async (context, next) =>
            {
                if (context.Request.Path == refusedPath)
                {
                    context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                    return;
                }

                await next(context);
            });
        }

        this.app.StartAsync().GetAwaiter().GetResult();
        this.ConfigPath = WriteConfig(x => editConfig(x.Replace("URL=http://127.0.0.1:18089/", $"URL={this.app.Urls.First()}/")));
    }

    public CatalogStore Store { get; } = CatalogStore.Seeded();

    public string ConfigPath { get; }

    public static CatalogRun Start(Func<string, string> editConfig = null, string refusedPath = null) => new(editConfig ?? (x => x), refusedPath);

    /// <summary>
    /// A copy of the shipped ADKit.conf, edited.
    /// </summary>
    public static string WriteConfig(Func<string, string> edit)
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, edit(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ADKit.conf"))));
        return path;
    }

    public async Task<(int ExitCode, string[] Output, string Error)> RunAdKitAsync(params string[] args)
    {
        var output = new StringWriter();
        var error = new StringWriter();
        var exitCode = await Program.RunAsync(new[] { "--input", this.ConfigPath }.Concat(args).ToArray(), new Outputs(output, error));
        return (exitCode, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries), error.ToString());
    }

    /// <summary>
    /// Users, deleted flags and memberships as one comparable text.
    /// </summary>
    public string Snapshot() => string.Join("\n",
        this.Store.Users.Select(x => $"{x.Id}|{x.Login}|{x.Name}|{x.Email}|{x.ExternalId}|{x.Source}|{x.Deleted}")
            .Concat(this.Store.Memberships.OrderBy(x => x).Select(x => $"{x.UserId} in {x.GroupId}")));

    public async ValueTask DisposeAsync()
    {
        await this.app.DisposeAsync();
        File.Delete(this.ConfigPath);
    }
}
