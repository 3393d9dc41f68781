using System;

namespace Brivitro.Data.EventArgsDef
{
    /// <summary>
    /// Names the database an event concerns, for example the one a new module or a connected
    /// database belongs to.
    /// </summary>
    public class IdEventArgs : EventArgs
    {
        public IdEventArgs()
        { }

        public IdEventArgs(int? databaseId)
        {
            DatabaseId = databaseId;
        }

        public int? DatabaseId { get; set; }
    }
}
