namespace Brivitro.ADKit.Exceptions;

using System;

/// <summary>
/// An error ADKit reports with its message and a non-zero exit code.
/// </summary>
public class ADKitException : Exception
{
    public ADKitException(string message)
        : base(message)
    {
    }

    public ADKitException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
