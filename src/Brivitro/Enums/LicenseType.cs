/*
 * Defines the two licence levels and their display names.
 */
namespace Brivitro.Enums
{
    public class LicenseTypeEnum
    {
        public enum LicenseType { FREE = 1, PRO = 2 };

        /// <summary>
        /// Any value other than FREE or PRO, such as the default 0, gives an empty string.
        /// </summary>
        public static string ConvertToString(LicenseType LicenseType)
        {
            switch (LicenseType)
            {
                case LicenseType.FREE: return "Free";
                case LicenseType.PRO: return "Pro";
            }
            return string.Empty;
        }
    }
}
