/*
 * Helpers over System.DirectoryServices entries that climb to the enclosing domainDNS object,
 * build LDAP path strings, and read a property's first value, either throwing ADKitException or
 * returning null when it is missing.
 */
namespace Brivitro.ADKit.Connections;

using Brivitro.ADKit.Exceptions;
using System.DirectoryServices;

public class ADHelper
{
	public static DirectoryEntry FindParentDomainEntry(DirectoryEntry dirEntry)
	{
		var dirEntryConfig = dirEntry;
		int tries = 0;
		// If dirEntry itself is domainDNS, it is returned unchanged.
		while (!string.Equals(dirEntryConfig.SchemaClassName, "domainDNS", StringComparison.OrdinalIgnoreCase))
		{
			// Caps the climb at 100 parent steps.
			if (tries >= 100)
			{
				throw new ADKitException("Can't load properties from AD");
			}
			// Each parent is a new entry; those passed on the way are released.
			var parentEntry = dirEntryConfig.Parent;
			// The caller's own entry is never disposed.
			if (dirEntryConfig != dirEntry)
				dirEntryConfig.Dispose();
			dirEntryConfig = parentEntry;
			tries++;
		}

		return dirEntryConfig;
	}

	public static string CreateLDAPPath(string host, string distinguishedName)
	{
		return $"LDAP://{host.Trim('/')}/{distinguishedName.Trim('/')}";
	}

	public static string GetPossibleValue(DirectoryEntry dirEntry, string fieldName, bool required = true)
	{
		var valueList = dirEntry.Properties[fieldName];
		if (valueList == null || valueList.Count == 0)
		{

			if (required)
				throw new ADKitException($"Can't find property: {fieldName}");

			return null;
		}

		// Only the first value is read; further values are ignored.
		string? value = valueList[0]?.ToString();

		if (string.IsNullOrEmpty(value))
		{
			if (required)
				throw new ADKitException($"Property {fieldName} does not have value");

			return null;
		}

		return value;
	}
}
