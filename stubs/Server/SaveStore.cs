// Stands in for the game server's saved-data table: the last copy of each type of saved object the game
// sent (its serializer's version and bytes), kept in memory while the server runs.
using System.Collections.Generic;

namespace Server
{
    public class SaveStore
    {
        private readonly Dictionary<string, (byte Version, byte[] Data)> saves = new Dictionary<string, (byte Version, byte[] Data)>();

        /// <summary>Replaces the type's copy.</summary>
        public void Keep(string type, byte version, byte[] data)
        {
            lock (saves)
            {
                saves[type] = (version, data);
            }
        }

        /// <summary>The type's last copy; a Data of null when none came.</summary>
        public (byte Version, byte[] Data) Get(string type)
        {
            lock (saves)
            {
                (byte Version, byte[] Data) save;
                return saves.TryGetValue(type, out save) ? save : (0, null);
            }
        }
    }
}
