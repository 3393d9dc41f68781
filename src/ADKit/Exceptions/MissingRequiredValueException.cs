namespace Brivitro.ADKit.Exceptions;

/// <summary>
/// A required configuration key is missing or empty.
/// </summary>
public class MissingRequiredValueException : ADKitException
{
    public MissingRequiredValueException(string keyName)
        : base($"Missing required value: {keyName}")
    {
        this.KeyName = keyName;
    }

    public string KeyName { get; }
}
