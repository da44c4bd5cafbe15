using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Objects the components of one conversion share, by id.
    /// </summary>
    public class SharedObjects : ISharedObjects
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public void PublishSharedObject(string id, object sharedObject, IdConflictResolution conflictResolution)
        {
            if (_objects.ContainsKey(id))
            {
                switch (conflictResolution)
                {
                    case IdConflictResolution.KeepOld:
                        return;
                    case IdConflictResolution.ThrowException:
                        throw new ArgumentException(string.Format("An object is shared with the id '{0}' already.", id), nameof(id));
                }
            }
            _objects[id] = sharedObject;
        }

        /// <summary>
        /// The object shared with the id, or the default of the type when there is none or it is of another type.
        /// </summary>
        public T GetSharedObject<T>(string id)
        {
            return id != null && _objects.TryGetValue(id, out var sharedObject) && sharedObject is T typed ? typed : default(T);
        }

        public bool RemoveSharedObject(string id) => id != null && _objects.Remove(id);
    }
}
