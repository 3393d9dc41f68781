using System.Drawing;

namespace Brivitro.Properties
{
    /// <summary>
    /// The program's images. No art ships with it, so each is a blank placeholder of its size.
    /// </summary>
    internal class Resources
    {
        private static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }

        internal static Bitmap primary_key_64 { get { return Blank(64); } }
        internal static Bitmap primary_key_disabled_64 { get { return Blank(64); } }
        internal static Bitmap unique_key_64 { get { return Blank(64); } }
        internal static Bitmap unique_key_disabled_64 { get { return Blank(64); } }
        internal static Bitmap trigger_active_64 { get { return Blank(64); } }
        internal static Bitmap trigger_disabled_64 { get { return Blank(64); } }
        internal static Bitmap relation_pk_64 { get { return Blank(64); } }
        internal static Bitmap relation_fk_64 { get { return Blank(64); } }
        internal static Bitmap parameter_in_64 { get { return Blank(64); } }
        internal static Bitmap parameter_out_64 { get { return Blank(64); } }
        internal static Bitmap parameter_in_out_64 { get { return Blank(64); } }
    }
}
