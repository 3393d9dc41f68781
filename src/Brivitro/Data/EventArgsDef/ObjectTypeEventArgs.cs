/*
 * Event data carrying an optional object type and a button-enabled flag, both settable after
 * construction through properties over private fields.
 */
using Brivitro.Classes;
using System;

namespace Brivitro.Data.EventArgsDef
{
    public class ObjectTypeEventArgs : EventArgs
    {
        private ObjectTypeEnum.ObjectType? _objectType;
        private bool _isButtonEnabled;

        public ObjectTypeEventArgs(ObjectTypeEnum.ObjectType? objectType, bool isSynchButtonEnabled = false)
        {
            ObjectType = objectType;
            IsButtonEnabled = isSynchButtonEnabled;
        }

        /// <summary>
        /// ObjectType is left null here, the default for a nullable field, so these args carry no
        /// object type.
        /// </summary>
        public ObjectTypeEventArgs(bool isSynchButtonEnabled)
        {
            IsButtonEnabled = isSynchButtonEnabled;
        }

        public ObjectTypeEnum.ObjectType? ObjectType { get => _objectType; set => _objectType = value; }
        public bool IsButtonEnabled { get => _isButtonEnabled; set => _isButtonEnabled = value; }
    }
}
