namespace Brivitro.Classes
{
    /// <summary>
    /// Whether a page holds changes not yet saved; the main window asks before leaving it.
    /// </summary>
    public class Edit
    {
        public bool IsEdited { get; private set; }

        public void SetEdited()
        {
            IsEdited = true;
        }

        public void SetUnchanged()
        {
            IsEdited = false;
        }
    }
}
