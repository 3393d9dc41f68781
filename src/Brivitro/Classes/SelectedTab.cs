/*
 * Keeps one tab index shared process-wide through a static property, starting at 0.
 */
namespace Brivitro.Classes {
    class SelectedTab {
        public static int selectedTabIndex {
        get; set; }
    }
}
