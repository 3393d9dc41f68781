/*
 * Every image the windows ask for comes from a static property that builds a new bitmap of a fixed
 * size each time it is read. Blank is the only place a bitmap is made, and each property just
 * passes its width and height. Nothing is cached, so two reads of the same property give two
 * different Bitmap objects. Code that compares images by reference never finds them equal, and
 * each caller owns the disposable Bitmap it receives.
 */
using System.Drawing;

namespace Brivitro.Properties
{
    /// <summary>
    /// The images the programs' windows name. No artwork ships with the sources, so each one is a blank,
    /// transparent placeholder of the size the windows expect.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Width and height are in pixels and must be positive, because the Bitmap constructor
        /// throws on a zero or negative size.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            // Each call returns a fresh instance. A caller that keeps many of them holds one GDI+
            // image each until it disposes them or the collector frees them.
            return new Bitmap(width, height);
        }

        /// <summary>
        /// The number that ends a name is the edge length in pixels: _16 means 16 by 16 and _32
        /// means 32 by 32.
        /// </summary>
        internal static Bitmap about_16 { get { return Blank(16, 16); } }
        internal static Bitmap about_32 { get { return Blank(32, 32); } }
        internal static Bitmap add_16 { get { return Blank(16, 16); } }
        internal static Bitmap add_32 { get { return Blank(32, 32); } }
        /// <summary>
        /// This is one of the two non-square images, 449 pixels wide and 136 high.
        /// </summary>
        internal static Bitmap admin_login { get { return Blank(449, 136); } }
        internal static Bitmap delete_16 { get { return Blank(16, 16); } }
        internal static Bitmap documentation_16 { get { return Blank(16, 16); } }
        internal static Bitmap edit_16 { get { return Blank(16, 16); } }
        internal static Bitmap edit_32 { get { return Blank(32, 32); } }
        internal static Bitmap folder_16 { get { return Blank(16, 16); } }
        internal static Bitmap folder_open_16 { get { return Blank(16, 16); } }
        internal static Bitmap function_16 { get { return Blank(16, 16); } }
        internal static Bitmap function_deleted_16 { get { return Blank(16, 16); } }
        internal static Bitmap function_new_16 { get { return Blank(16, 16); } }
        internal static Bitmap function_updated_16 { get { return Blank(16, 16); } }
        internal static Bitmap generate_documentation_16 { get { return Blank(16, 16); } }
        internal static Bitmap import_objects_16 { get { return Blank(16, 16); } }
        internal static Bitmap module_16 { get { return Blank(16, 16); } }
        internal static Bitmap module_add_16 { get { return Blank(16, 16); } }
        /// <summary>
        /// The _64 images are 64 by 64. Icons uses them for the documentation rows and for a few
        /// grid cells, while the grids' object icons use the _16 ones.
        /// </summary>
        internal static Bitmap parameter_in_64 { get { return Blank(64, 64); } }
        internal static Bitmap parameter_in_out_64 { get { return Blank(64, 64); } }
        internal static Bitmap parameter_out_64 { get { return Blank(64, 64); } }
        internal static Bitmap primary_key_16 { get { return Blank(16, 16); } }
        internal static Bitmap primary_key_64 { get { return Blank(64, 64); } }
        internal static Bitmap primary_key_deleted_16 { get { return Blank(16, 16); } }
        internal static Bitmap primary_key_disabled_16 { get { return Blank(16, 16); } }
        internal static Bitmap primary_key_disabled_64 { get { return Blank(64, 64); } }
        internal static Bitmap primary_key_user_16 { get { return Blank(16, 16); } }
        internal static Bitmap procedure_16 { get { return Blank(16, 16); } }
        internal static Bitmap procedure_deleted_16 { get { return Blank(16, 16); } }
        internal static Bitmap procedure_new_16 { get { return Blank(16, 16); } }
        internal static Bitmap procedure_updated_16 { get { return Blank(16, 16); } }
        internal static Bitmap question_16 { get { return Blank(16, 16); } }
        internal static Bitmap refresh_16 { get { return Blank(16, 16); } }
        internal static Bitmap refresh_32 { get { return Blank(32, 32); } }
        internal static Bitmap relation_fk_64 { get { return Blank(64, 64); } }
        internal static Bitmap relation_pk_64 { get { return Blank(64, 64); } }
        /// <summary>
        /// This is the other non-square image, 164 pixels wide and 382 high.
        /// </summary>
        internal static Bitmap side_picture { get { return Blank(164, 382); } }
        /// <summary>
        /// Each kind of object has a plain image plus _new, _updated and _deleted ones, and Icons
        /// picks among them by the row's synchronization state.
        /// </summary>
        internal static Bitmap table_16 { get { return Blank(16, 16); } }
        internal static Bitmap table_deleted_16 { get { return Blank(16, 16); } }
        internal static Bitmap table_new_16 { get { return Blank(16, 16); } }
        internal static Bitmap table_updated_16 { get { return Blank(16, 16); } }
        internal static Bitmap tick_16 { get { return Blank(16, 16); } }
        internal static Bitmap trigger_active_64 { get { return Blank(64, 64); } }
        internal static Bitmap trigger_disabled_64 { get { return Blank(64, 64); } }
        internal static Bitmap unique_key_16 { get { return Blank(16, 16); } }
        internal static Bitmap unique_key_64 { get { return Blank(64, 64); } }
        internal static Bitmap unique_key_deleted_16 { get { return Blank(16, 16); } }
        internal static Bitmap unique_key_disabled_16 { get { return Blank(16, 16); } }
        internal static Bitmap unique_key_disabled_64 { get { return Blank(64, 64); } }
        internal static Bitmap unique_key_user_16 { get { return Blank(16, 16); } }
        /// <summary>
        /// Views follow the same four-image pattern; they are the last kind listed.
        /// </summary>
        internal static Bitmap view_16 { get { return Blank(16, 16); } }
        internal static Bitmap view_deleted_16 { get { return Blank(16, 16); } }
        internal static Bitmap view_new_16 { get { return Blank(16, 16); } }
        internal static Bitmap view_updated_16 { get { return Blank(16, 16); } }
    }
}
