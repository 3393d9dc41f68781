/*
 * Runs the ADKit program end to end against a web catalog started fresh for each test, and checks
 * both what ADKit prints and what the catalog's store holds afterwards. Each test starts a
 * CatalogRun, sometimes with its configuration text edited or one write path made to fail. It then
 * calls RunAdKitAsync and compares the exit code, the output lines and the error text, and
 * compares Snapshot before and after the run. ExpectedChanges is shared by the real run and the
 * simulated run, so both must print exactly the same lines.
 */
namespace Brivitro.ADKit.Tests;

using Xunit;

/// <summary>
/// ADKit runs against the directory stand-in and a seeded web catalog stand-in.
/// </summary>
public class SynchronizationTests
{
    /// <summary>
    /// One line per change a run against the seeded catalog makes. The restored user's lines spell
    /// the login as the store keys it (corp\JSMITH), unlike the other logins.
    /// </summary>
    private static readonly string[] ExpectedChanges =
    {
        "Updated user: CORP\\jdoe",
        "Restored user: corp\\JSMITH",
        "Added user corp\\JSMITH to web catalog group ADKit Users",
        "Created user: CORP\\mnew",
        "Added user CORP\\mnew to web catalog group ADKit Users",
        "Removed user CORP\\gone from web catalog group ADKit Users",
        "Deleted user: CORP\\gone",
    };

    [Fact]
    public async Task Synchronize_MakesTheCatalogFollowTheDirectory()
    {
        await using var catalog = CatalogRun.Start();

        var (exitCode, output, error) = await catalog.RunAdKitAsync();

        // Passing the error text as the message means a failed run shows what ADKit wrote to its
        // error stream.
        Assert.True(exitCode == 0, error);
        // Both sides are sorted, so the same lines (duplicates included) must appear, in any
        // order.
        Assert.Equal(ExpectedChanges.Order(), output.Order());
        // ToDictionary throws on a repeated login, so this also requires each login to appear only
        // once in the store.
        var users = catalog.Store.Users.ToDictionary(x => x.Login);
        var jane = users["CORP\\jdoe"];
        Assert.Equal(("Jane Doe", "jane.doe@corp.example.com"), (jane.Name, jane.Email));
        var john = users["corp\\JSMITH"];
        // The restored user is matched to its directory entry: it is no longer deleted and carries
        // the external id and mail.
        Assert.Equal((false, "3f2a1c5e-8b4d-4e6f-9a01-1b2c3d4e5f02", "john.smith@corp.example.com"), (john.Deleted, john.ExternalId, john.Email));
        var mary = users["CORP\\mnew"];
        Assert.Equal(("Mary New", "mary.new@corp.example.com", "3f2a1c5e-8b4d-4e6f-9a01-1b2c3d4e5f03", "AD"), (mary.Name, mary.Email, mary.ExternalId, mary.Source));
        Assert.True(users["CORP\\gone"].Deleted);
        Assert.False(users["admin"].Deleted);
        // Only the actual side is sorted, so the expected array must already be in sorted order;
        // the (mary.Id, 1) pair stays last only while the created user's id sorts after 5.
        Assert.Equal(new[] { (1, 1), (2, 1), (4, 1), (5, 2), (mary.Id, 1) }, catalog.Store.Memberships.Order());

        // Nothing is left to do.
        var snapshot = catalog.Snapshot();
        (exitCode, output, _) = await catalog.RunAdKitAsync();
        // A second run on the synced catalog must find nothing to change, print nothing and leave
        // the snapshot equal.
        Assert.Equal(0, exitCode);
        Assert.Empty(output);
        Assert.Equal(snapshot, catalog.Snapshot());
    }

    [Fact]
    public async Task Simulate_PrintsTheChangesAndWritesNothing()
    {
        await using var catalog = CatalogRun.Start();
        var snapshot = catalog.Snapshot();

        // With --simulate the run must report the same changes a real run makes while writing none
        // of them.
        var (exitCode, output, error) = await catalog.RunAdKitAsync("--simulate");

        Assert.True(exitCode == 0, error);
        Assert.Equal(ExpectedChanges.Order(), output.Order());
        Assert.Equal(snapshot, catalog.Snapshot());
    }

    /// <summary>
    /// setting is text in the configuration, replaced by replacement; message must appear in the
    /// error output. The first case passes an empty replacement, so the display-name setting
    /// disappears.
    /// </summary>
    [Theory]
    [InlineData("AD_DISPLAY_NAME=displayName", "", "Error: Missing required value: AD_DISPLAY_NAME")]
    [InlineData("WEB_CATALOG_GROUP=ADKit Users", "WEB_CATALOG_GROUP=Nobody", "Error: Web catalog group not found: Nobody")]
    [InlineData("TOKEN=brivitro-catalog-token", "TOKEN=wrong", "401")]
    [InlineData("PASSWORD=admin", "PASSWORD=wrong", "credential")]
    public async Task Errors_EndWithTheirMessageAndANonZeroExitCode(string setting, string replacement, string message)
    {
        // Replace works on the whole configuration text, so setting must appear in it verbatim or
        // nothing changes.
        await using var catalog = CatalogRun.Start(x => x.Replace(setting, replacement));
        var snapshot = catalog.Snapshot();

        var (exitCode, output, error) = await catalog.RunAdKitAsync();

        Assert.Equal(1, exitCode);
        Assert.Contains(message, error);
        // These errors end the run before any change is printed or written.
        Assert.Empty(output);
        Assert.Equal(snapshot, catalog.Snapshot());
    }

    /// <summary>
    /// path is the catalog write endpoint made to fail; notDone is the change line that must then
    /// stay unprinted.
    /// </summary>
    [Theory]
    [InlineData("/api/usergroupswrite/create", "Added user corp\\JSMITH to web catalog group ADKit Users")]
    [InlineData("/api/userswrite/3/delete", "Deleted user: CORP\\gone")]
    public async Task ARefusedWrite_EndsTheRunWithItsStatus(string path, string notDone)
    {
        await using var catalog = CatalogRun.Start(refusedPath: path);

        var (exitCode, output, error) = await catalog.RunAdKitAsync();

        Assert.Equal(1, exitCode);
        // The refused write's HTTP status appears in the error output.
        Assert.Contains("500", error);
        Assert.DoesNotContain(notDone, output);
    }

    [Fact]
    public async Task MissingConfigFile_EndsWithItsMessage_DetailsOnlyWithDebug()
    {
        // The missing folder under the temp directory guarantees the file doesn't exist.
        var path = Path.Combine(Path.GetTempPath(), "no-such-dir", "ADKit.conf");
        var error = new StringWriter();

        // Calls Program.RunAsync in-process with standard output discarded and errors captured in
        // a StringWriter.
        Assert.Equal(1, await Program.RunAsync(new[] { "-i", path }, new Outputs(TextWriter.Null, error)));
        // Without -d the error output holds only this single message line.
        Assert.Equal($"Error: File doesn't exist: {path}", error.ToString().Trim());

        error = new StringWriter();
        // With -d the stack trace is written as well, recognised here by its Configuration.Load
        // frame.
        Assert.Equal(1, await Program.RunAsync(new[] { "-i", path, "-d" }, new Outputs(TextWriter.Null, error)));
        Assert.Contains("at Brivitro.ADKit.Configurations.Configuration.Load", error.ToString());
    }
}
