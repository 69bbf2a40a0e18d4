using Swift.Infra.Network.Packet;
namespace SwiftProxy
{
  /// <summary>Handler of one packet code; states look commands up by Code.</summary>
  public interface ICommand<TLogic>
    where TLogic : class, new()
  {
    uint Code { get; }
    void Execute(Entity<TLogic> entity, Reader reader);
  }
}
