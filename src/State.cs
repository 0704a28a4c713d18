/*
 * Base state for an owner of type T whose hooks do nothing by default; subclasses override Enter,
 * Execute, Exit and OnMessage, and this class never sets Target.
 */
using UnityEngine;

public class State<T>
{

    public T Target;

    
/// <summary>
   /// 当进入某一状态时执行来初始化的函数
   /// </summary>
    public virtual void Enter(T entityType)
    {
    }
    //实体在每次更新（updata()）的时候调用
    public virtual void Execute(T entityType)
    {
    }
    //实体在退出当前状态的时候调用
    public virtual void Exit(T entityType)
    {
    }
    /// <summary>
    ///这个方法是所有进入这个状态机系统的信息都会走到的地方，
    ///如果某个实体和某个状态接受信息和一定反应，在这里实现
    ///成功处理了消息就返回真。否则返回假。
    /// </summary>
    public virtual bool OnMessage(T entityType, Telegram telegram)
    {
        return false;
    }
}
