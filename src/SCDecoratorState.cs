/// <summary>
/// A state that runs together with its parent state: entering, running and leaving it enters,
/// runs and leaves the parent first.
/// </summary>
public class SCDecoratorState : SCBaseState
{
    private SCDecoratorState m_Parent;

    public void setParent(SCDecoratorState parent)
    {
        m_Parent = parent;
    }

    public override void Enter(SCTouchObject target)
    {
        if (m_Parent != null)
        {
            m_Parent.Target = target;
            m_Parent.Enter(target);
        }
    }

    public override void Execute(SCTouchObject target)
    {
        if (m_Parent != null)
        {
            m_Parent.Execute(target);
        }
    }

    public override void Exit(SCTouchObject target)
    {
        if (m_Parent != null)
        {
            m_Parent.Exit(target);
        }
    }
}
