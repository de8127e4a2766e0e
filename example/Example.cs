/*
 * Runs as a script: adds the plug-in, whose Awake binds settings and applies patches, registers
 * the shotgun slot, then holsters one item per argument and prints its position and whether its
 * meshes show.
 */
#:project ../src/ReservedWeaponSlot.csproj
#:property PublishAot=false
// Does the game's part: holsters each item named and prints where it hangs.
using GameNetcodeStuff;
using ReservedItemSlotCore.Networking;
using ReservedItemSlotCore.Patches;
using ReservedWeaponSlot;
using UnityEngine;

new GameObject().AddComponent<Plugin>();
SyncManager.syncReservedItemsList.Add(Plugin.shotgunInfo);
var player = PlayerPatcher.localPlayerController = new GameObject().AddComponent<PlayerControllerB>();
player.ItemSlots = new GrabbableObject[5];
foreach (var name in args)
{
    var item = new GameObject().AddComponent<GrabbableObject>();
    item.itemProperties = new Item { itemName = name };
    item.playerHeldBy = player;
    // Accepted names go to the reserved slot, 4 + 0 = 4, which needs the five-slot array; any
    // other name goes to slot 1.
    player.ItemSlots[Plugin.shotgunInfo.acceptedItemNames.Contains(name) ? Plugin.shotgunInfo.indexInInventory : 1] = item;
    item.EquipItem();
    item.PocketItem();
    item.LateUpdate();
    var position = item.transform.position;
    Console.WriteLine($"{name}: at ({position.x}, {position.y}, {position.z}), meshes shown: {item.meshesEnabled}");
}
