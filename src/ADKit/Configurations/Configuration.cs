/*
 * Builds the program's settings from an INI file. Load picks the file, which is the CLI input path
 * or ADKit.conf beside the executable, checks that it exists, and passes the parsed root to Parse.
 * Parse splits the root into the LDAP, SETTINGS and API sections and wraps them together with the
 * CLI options. GetRequiredValue and GetNotRequiredValue are the shared helpers that the section
 * classes use to read and convert single keys.
 */
namespace Brivitro.ADKit.Configurations;

using System;
using Microsoft.Extensions.Configuration;
using Exceptions;
using System.IO;

public class Configuration
{
    public const string DEFAULT_CONFIG_FILE = "ADKit.conf";

    public const string SECTION_LDAP = "LDAP";
    public const string SECTION_SETTINGS = "SETTINGS";
    public const string SECTION_API = "API";

    public Configuration(LDAPConfiguration ldapConfig, APIConfiguration apiConfig, SettingsConfiguration settingsConfig, CliOptions options)
    {
        this.LDAP = ldapConfig;
        this.Api = apiConfig;
        this.Settings = settingsConfig;
        this.CliOptions = options;
    }

    public LDAPConfiguration LDAP { get; }

    public APIConfiguration Api { get; }
    
    public SettingsConfiguration Settings { get; }
    
    public CliOptions CliOptions {get;}
    
    public static Configuration Load(CliOptions options, Outputs outputs)
    {
        // Path.GetFullPath resolves a relative Input path against the current working directory,
        // not against the executable's folder as the default path is.
        var configPath = string.IsNullOrEmpty(options.Input) ? GetDefaultConfigurationPath() : Path.GetFullPath(options.Input);
        if (File.Exists(configPath) == false)
        {
            throw new ADKitException($"File doesn't exist: {configPath}");
        }

        var configurationBuilder = new ConfigurationBuilder();
        configurationBuilder.AddIniFile(configPath);
        var configurationRoot = configurationBuilder.Build();

        return Parse(configurationRoot, options, outputs);
    }

    public static Configuration Parse(IConfigurationRoot configurationRoot, CliOptions options, Outputs outputs)
    {
        var ldapConfig = new LDAPConfiguration(configurationRoot.GetSection(Configuration.SECTION_LDAP));
        var settingsConfig = new SettingsConfiguration(configurationRoot.GetSection(Configuration.SECTION_SETTINGS), outputs);
        var apiConfig = new APIConfiguration(configurationRoot.GetSection(Configuration.SECTION_API));

        return new Configuration(ldapConfig, apiConfig, settingsConfig, options);
    }

    public static string GetDefaultConfigurationPath()
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Configuration.DEFAULT_CONFIG_FILE);
    }

    /// <summary>
    /// A missing key and an empty string are treated alike and throw MissingRequiredValueException.
    /// Any other value goes through Convert.ChangeType, so reading 'abc' as int throws
    /// FormatException.
    /// </summary>
    public static T GetRequiredValue<T>(IConfigurationSection section, string keyName)
    {
        var value = section[keyName];
        if (string.IsNullOrEmpty(value))
        {
            throw new MissingRequiredValueException(keyName);
        }
        
        return (T)Convert.ChangeType(value, typeof(T));
    }
    
    /// <summary>
    /// Converts the same way as GetRequiredValue, but a missing or empty key returns defaultValue,
    /// which is default(T) unless given, instead of throwing.
    /// </summary>
    public static T GetNotRequiredValue<T>(IConfigurationSection section, string keyName, T defaultValue = default)
    {
        var value = section[keyName];
        if (string.IsNullOrEmpty(value))
        {
            return defaultValue;
        }
        
        return (T)Convert.ChangeType(value, typeof(T));
    }
}
