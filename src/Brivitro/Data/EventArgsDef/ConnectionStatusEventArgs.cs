/*
 * Event data holding one success flag for a connection-status event, set by the constructor and
 * changeable afterwards through its property.
 */
using System;

namespace Brivitro.Data.EventArgsDef
{
    public class ConnectionStatusEventArgs : EventArgs
    {
        private bool isSuccessful;

        public ConnectionStatusEventArgs(bool isSuccessful)
        {
            IsSuccessful = isSuccessful;
        }

        public bool IsSuccessful { get => isSuccessful; set => isSuccessful = value; }
    }
}
