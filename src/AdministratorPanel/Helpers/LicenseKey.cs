using System;
using AdministratorPanel.Enums;

namespace AdministratorPanel.Helpers
{
    /// <summary>
    /// A licence key read into its type, pack and number of seats. Keys are encrypted and this build
    /// holds no means to decrypt them, so every key is refused.
    /// </summary>
    public class LicenseKey
    {
        public LicenseTypeEnum.LicenseType Type { get; private set; }
        public int PackId { get; private set; }
        public int Number { get; private set; }

        public LicenseKey(string key)
        {
            throw new ArgumentException("The license key cannot be verified.");
        }
    }
}
