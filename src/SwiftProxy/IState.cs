/*
 * Base for the connection states Entity drives: every handler throws "Wrong State" unless a
 * subclass overrides it, and a non-null return becomes Entity's next state while null keeps the
 * current one.
 */
using Swift.Infra.Network.Packet;
namespace SwiftProxy
{
  public abstract class IState<TLogic>
    where TLogic : class, new()
  {
    public abstract string GetName();

    public virtual IState<TLogic> OnOpen(Entity<TLogic> entity, bool success)
    {
      throw new System.Exception("Wrong State");
    }

    public virtual IState<TLogic> OnClose(Entity<TLogic> entity)
    {
      throw new System.Exception("Wrong State");
    }

    public virtual IState<TLogic> OnPacket(Entity<TLogic> entity, Reader reader)
    {
      throw new System.Exception("Wrong State");
    }

    /// <summary>
    /// Entity calls OnPause and OnResume around every drop and reconnect, so the current state
    /// needs both.
    /// </summary>
    public virtual IState<TLogic> OnPause(Entity<TLogic> entity)
    {
      throw new System.Exception("Wrong State");
    }

    public virtual IState<TLogic> OnResume(Entity<TLogic> entity)
    {
      throw new System.Exception("Wrong State");
    }
  }
}
