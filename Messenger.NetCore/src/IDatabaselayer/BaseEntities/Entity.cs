/*
 * Keeps a typed, protected Id and exposes it through IEntity as an object.
 */
namespace Messenger.IDatabaselayer.BaseEntities
{
    public class Entity<T> : IEntity
    {
        protected T Id { get; set; }
        /// <summary>
        /// The setter unboxes to T, so it throws InvalidCastException unless the value's runtime
        /// type is exactly T; a boxed long assigned to an Entity&lt;int&gt; fails.
        /// </summary>
        object IEntity.Id { get => Id; set => Id = (T)value; }
    }
}
