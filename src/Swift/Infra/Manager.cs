using Swift.Infra.Network;
using SwiftProxy;

namespace Swift.Infra
{
    /// <summary>Holds the one real-time arena connection: Start opens it with a fresh receiver, ShutDown drops it, Update pumps it on the main thread.</summary>
    public class Manager
    {
        public static readonly Manager INSTANCE = new Manager();

        public Entity<LevelArenaNetReceiver_Swift> Entity { get; private set; }

        public void Start(string ip, ushort port, long userNo, uint startPacketCode)
        {
            ShutDown();
            var entity = new Entity<LevelArenaNetReceiver_Swift>(new LevelArenaNetReceiver_Swift());
            entity.Connect(ip, port, (ulong)userNo, startPacketCode);
            Entity = entity;
        }

        public void ShutDown()
        {
            var entity = Entity;
            Entity = null;
            if (entity != null)
                entity.Disconnect();
        }

        public void Update()
        {
            ManualFacade.INSTANCE.Update();
            if (Entity != null)
                Entity.Update();
        }
    }
}
