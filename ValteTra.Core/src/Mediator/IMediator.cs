using System.Collections.Generic;

namespace ValteTra.Core.Mediator
{
    //中介者类
    //Mediator Core
    public interface IMediator<T>
    {
        //同事类
        //Colleague Class
        List<IColleague<T>> ColleagueList { get; }

        //分发消息
        //Distribute message
        void DistributeMessage(IColleague<T> sender, T message);

        //添加同事类
        //Add colleague
        void Register(IColleague<T> colleague);
    }
}
