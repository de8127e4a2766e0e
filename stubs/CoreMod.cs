// Stand-in for the reserved-slot core mod: slot data, the slots the host synced and the local player.
using System.Collections.Generic;

namespace ReservedItemSlotCore.Data
{
    public class ReservedItemInfo(params string[] acceptedItemNames)
    {
        public List<string> acceptedItemNames = new(acceptedItemNames);

        // After the game's four hotbar slots, in synced order.
        public int indexInInventory => 4 + Networking.SyncManager.syncReservedItemsList.IndexOf(this);
    }
}

namespace ReservedItemSlotCore.Networking
{
    public static class SyncManager
    {
        public static List<Data.ReservedItemInfo> syncReservedItemsList = new();
    }
}

namespace ReservedItemSlotCore.Patches
{
    public static class PlayerPatcher
    {
        public static GameNetcodeStuff.PlayerControllerB localPlayerController;
    }
}
