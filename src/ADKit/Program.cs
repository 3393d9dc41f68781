/*
 * Parses the command line, loads the configuration, opens the web catalog and directory
 * connections, runs the synchronizer and turns the outcome into an exit code. Main only supplies
 * console outputs, so RunAsync can also run with other writers.
 */
namespace Brivitro.ADKit;

using System;
using System.Threading.Tasks;
using Brivitro.ADKit.Configurations;
using Brivitro.ADKit.Connections;
using CommandLine;

public static class Program
{
    public static Task<int> Main(string[] args)
    {
        return RunAsync(args, new Outputs());
    }

    /// <summary>
    /// Returns the exit code: 0 when the synchronization ran, 1 on bad arguments or an error
    /// (its message is printed; the details only with Debug).
    /// </summary>
    public static async Task<int> RunAsync(string[] args, Outputs outputs)
    {
        var parserResult = Parser.Default.ParseArguments<CliOptions>(args);
        if (parserResult is not Parsed<CliOptions> parsed)
        {
            // A help or version request also ends parsing without options, but it still counts as
            // success.
            return parserResult.Errors.IsHelp() || parserResult.Errors.IsVersion() ? 0 : 1;
        }

        var options = parsed.Value;
        try
        {
            var configuration = Configuration.Load(options, outputs);
            // Both using declarations dispose their connections when the try block is left,
            // including by an exception, before the catch prints it.
            using var web = new WebCatalogConnection(configuration.Api, options, outputs);
            using var adConnection = new ADConnection(configuration.LDAP);
            await Synchronizer.SynchronizeAsync(configuration, web, adConnection);
            return 0;
        }
        catch (Exception e)
        {
            outputs.PrintError(options.Debug ? e.ToString() : $"Error: {e.Message}");
            return 1;
        }
    }
}
