/*
 * Shared static colors for disabled functionality and deleted objects.
 */
using System.Drawing;

namespace Brivitro.Tools
{
    public class Colors
    {
        public static Color ColorOfDisabledFunctionalities = Color.FromArgb(255, 224, 234, 248);
        public static Color ColorOfDeletedObject = Color.Gray;
    }
}
