/*
 * A mediator-pattern participant that sends messages through a given mediator and receives
 * distributed ones.
 */
namespace ValteTra.Core.Mediator
{
    //中介者模式Core
    //Core Colleague class
    public interface IColleague<T>
    {
        void SendMessage(IMediator<T> mediator,T message);

        void ReceiveMessage(T message);
    }
}
