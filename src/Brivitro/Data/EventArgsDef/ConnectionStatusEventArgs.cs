using System;

namespace Brivitro.Data.EventArgsDef
{
    /// <summary>
    /// Carries only whether a connection attempt succeeded; handlers may overwrite it.
    /// </summary>
    public class ConnectionStatusEventArgs : EventArgs
    {
        private bool IsSuccessfulp;

        public ConnectionStatusEventArgs(bool isSuccessful)
        {
            IsSuccessful = isSuccessful;
        }

        public bool IsSuccessful { get => IsSuccessfulp; set => IsSuccessfulp = value; }
    }
}
