/*
 * Holds one license record: login, name, password with a masked copy, key, a license type derived
 * from the key, two hosts with their last login times, and flags. The short constructor parses the
 * key through LicenseKey to build LicenseType. The long constructor runs it first, then adds host
 * data read from strings. Copy overwrites fields from another record, while equality and hashing
 * look at Login alone.
 */
using System;
using AdministratorPanel.Enums;
using AdministratorPanel.Helpers;

namespace AdministratorPanel.DataClasses
{
    public class LicenseDB
    {
        #region Vars
        /// <summary>
        /// Set only when the key parses; otherwise it stays null.
        /// </summary>
        private LicenseKey licenseKey;
        #endregion

        #region Properties
        public string Login { get; set; }
        public string Name { get; set; }
        public string Pass { get; set; }
        public string HiddenPass { get; set; }
        public string Key { get; set; }
        public string LicenseType { get; set; }
        public string Host { get; set; }
        public string Host2 { get; set; }
        public DateTime? Host1LastLogin { get; set; }
        public DateTime? Host2LastLogin { get; set; }
        public bool IsActive { get; set; }
        public bool IsDomainUser { get; set; }
        #endregion

        #region Constructors
        public LicenseDB(string login, string name, string pass, string key, bool isActive, bool isNew, bool freeKey)
        {
            Login = login;
            Name = name;
            Pass = pass;
            // A fixed ten-asterisk mask, so the shown text never reveals the real password length;
            // a null or empty password gives an empty mask.
            HiddenPass = string.IsNullOrEmpty(pass) ? string.Empty : "**********";
            Key = key;
            if (!string.IsNullOrEmpty(key))
            {
                try
                {
                    licenseKey = new LicenseKey(key);
                    System.Text.StringBuilder licenseType = new System.Text.StringBuilder(licenseKey.Type.ToString());
                    // Example: a key of type PRO with PackId 3 gives "PRO 3", or just "PRO" when
                    // freeKey is true.
                    if (!freeKey) licenseType.AppendFormat(" {0}", licenseKey.PackId);
                    LicenseType = licenseType.ToString();
                }
                catch (Exception)
                {
                    key = string.Empty;
                    // A key that LicenseKey rejects leaves LicenseType empty, while the Key
                    // property keeps the given text.
                    LicenseType = string.Empty;
                }
            }
            else LicenseType = string.Empty;            

            IsActive = isActive;
            IsDomainUser = login.Contains("\\");
        }

        public LicenseDB(string login, string name, string pass, string key, string host, string host2, string host1LastLogin,
            string host2LastLogin, bool isActive, bool isNew, bool freeKey)
            : this(login, name, pass, key, isActive, isNew, freeKey)
        {
            Host = host;
            Host2 = host2;
            // DateTime.Parse reads the text with the current culture and throws on text it cannot
            // read; null or empty leaves the time unset.
            if (!string.IsNullOrEmpty(host1LastLogin)) Host1LastLogin = DateTime.Parse(host1LastLogin);
            if (!string.IsNullOrEmpty(host2LastLogin)) Host2LastLogin = DateTime.Parse(host2LastLogin);
        }
        #endregion

        #region Methods
        public void Copy(LicenseDB license)
        {
            Login = license.Login;
            Name = license.Name;
            Pass = license.Pass;
            Key = license.Key;
            LicenseType = license.LicenseType;
            Host = license.Host;
            Host2 = license.Host2;
            Host1LastLogin = license.Host1LastLogin;
            Host2LastLogin = license.Host2LastLogin;
            IsActive = license.IsActive;
        }

        public bool IsComplete()
        {
            // Name, key and hosts are not required for a record to count as complete.
            return !string.IsNullOrEmpty(Login) && !string.IsNullOrEmpty(Pass);
        }

        public override bool Equals(object obj)
        {
            LicenseDB licDB = obj as LicenseDB;
            // Records with the same Login are equal whatever their other fields hold, and
            // GetHashCode agrees so they behave as one key in hashed collections.
            return licDB != null && Login == licDB.Login;
        }

        public override int GetHashCode()
        {
            return Login == null ? 0 : Login.GetHashCode();
        }
        #endregion
    }
}
