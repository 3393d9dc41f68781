/*
 * Lists three kinds of licence change with fixed numeric values.
 */
namespace Brivitro.Enums
{
    public class LicenseChangeTypeEnum
    {
        public enum LicenseChangeType { NEW = 1, CHANGE = 2, TAKEN = 3 };       
    }
}
