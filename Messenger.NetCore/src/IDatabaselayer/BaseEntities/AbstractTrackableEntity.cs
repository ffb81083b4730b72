/*
 * Base class for int-keyed entities that adds Created and Changed timestamps, both set to local
 * time at construction, and an IsActive flag that starts as true.
 */
using System;

namespace Messenger.IDatabaselayer.BaseEntities
{
    public abstract class AbstractTrackableEntity : Entity<int>
    {
        public DateTime Created { get; set; } = DateTime.Now;
        public DateTime Changed { get; set; } = DateTime.Now;
        public bool IsActive { get; set; } = true;
    }
}
