/*
 * Untyped key contract that lets generic code read or assign any entity's Id as an object.
 */
namespace Messenger.IDatabaselayer.BaseEntities
{
    public interface IEntity
    {
        object Id { get; set; }
    }
}
