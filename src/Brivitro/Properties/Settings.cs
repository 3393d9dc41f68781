using System.Configuration;

namespace Brivitro.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono's settings provider saves the settings not changed since start (the program's
        /// version and update among them) as empty strings, for this and every later run. Each one is
        /// set to its own value before saving, so it is saved as it is.
        /// </summary>
        public Settings()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                    this[property.Name] = this[property.Name];
            };
        }
    }
}
