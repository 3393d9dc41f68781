namespace Brivitro.ADKit;

using System;
using System.IO;

/// <summary>
/// Where ADKit prints its changes and errors (the console unless given other writers).
/// </summary>
public class Outputs
{
    private readonly TextWriter output;
    private readonly TextWriter error;

    public Outputs(TextWriter output = null, TextWriter error = null)
    {
        this.output = output ?? Console.Out;
        this.error = error ?? Console.Error;
    }

    public void Print(string message)
    {
        this.output.WriteLine(message);
    }

    public void PrintError(string message)
    {
        this.error.WriteLine(message);
    }
}
