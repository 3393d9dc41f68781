/*
 * Declares the command-line switches the CommandLine library parses into this class: an optional
 * configuration file path, a simulate flag and a debug flag.
 */
namespace Brivitro.ADKit;

using CommandLine;

public class CliOptions
{
    [Option('i', "input", HelpText = "Configuration file (default: ADKit.conf next to the executable).")]
    public string Input { get; set; }

    [Option('s', "simulate", HelpText = "Print the changes without sending them to the web catalog.")]
    public bool Simulate { get; set; }

    [Option('d', "debug", HelpText = "Print error details.")]
    public bool Debug { get; set; }
}
