namespace Gartevo
{
    /// <summary>Racks states.</summary> 
    public enum RackState : byte
    {
        /// <summary>
        /// NA at zero lets a default rack read as stateless; the other states follow implicitly
        /// from 1.
        /// </summary>
        NA = 0,

        /// <summary>Sim act.</summary>
        NotInit,
        /// <summary>Physical act.</summary>
        Connected, 
        /// <summary>Physical act.</summary>
        Disconnected,
        /// <summary>Sim act.</summary>
        Changed,
        /// <summary>Physical act.</summary>
        AlreadyConnected,
        /// <summary>Rack broken.</summary>
        Broken,
        /// <summary>Telegram corrupted.</summary>
        CorruptedTel
    }
}
