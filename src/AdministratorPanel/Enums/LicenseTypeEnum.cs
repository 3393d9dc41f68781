/*
 * Declares the license type values, nested inside a holder class.
 */
namespace AdministratorPanel.Enums
{
    public class LicenseTypeEnum
    {        
        public enum LicenseType
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 matches neither member.
            /// </summary>
            FREE = 1, 
            PRO = 2
        }
    }
}
