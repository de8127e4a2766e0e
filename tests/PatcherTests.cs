/*
 * Checks the patched holster behaviour: the static setup creates the plug-in, registers the
 * shotgun slot and makes a five-slot local player, and each test holsters items by equipping then
 * pocketing them. All tests share that player, so a holder moved in one test stays moved for the
 * rest.
 */
using GameNetcodeStuff;
using ReservedItemSlotCore.Networking;
using ReservedItemSlotCore.Patches;
using UnityEngine;
using Xunit;

namespace ReservedWeaponSlot.Tests;

public class PatcherTests
{
    static PatcherTests()
    {
        new GameObject().AddComponent<Plugin>();
        // Registered first, so the reserved slot is 4 + 0 = 4, the fifth slot.
        SyncManager.syncReservedItemsList.Add(Plugin.shotgunInfo);
        PlayerPatcher.localPlayerController = NewPlayer();
    }

    private static PlayerControllerB localPlayer => PlayerPatcher.localPlayerController;

    private static int reservedSlot => Plugin.shotgunInfo.indexInInventory;

    private static PlayerControllerB NewPlayer() => new() { ItemSlots = new GrabbableObject[5] };

    private static GrabbableObject Holster(PlayerControllerB player, string name, int slot)
    {
        var item = new GrabbableObject { itemProperties = new Item { itemName = name }, playerHeldBy = player };
        player.ItemSlots[slot] = item;
        item.EquipItem();
        item.PocketItem();
        return item;
    }

    [Fact]
    public void EquipAnchorsToTheRenderedHolder()
    {
        var otherPlayer = NewPlayer();
        // The local player's item hangs from localItemHolder, another player's from
        // serverItemHolder.
        Assert.Same(localPlayer.localItemHolder, Holster(localPlayer, "Shotgun", reservedSlot).parentObject);
        Assert.Same(otherPlayer.serverItemHolder, Holster(otherPlayer, "Shotgun", reservedSlot).parentObject);
    }

    [Fact]
    public void OnlyTheReservedShotgunHangsAtTheWaist()
    {
        var holder = localPlayer.localItemHolder;
        holder.position = new(1, 2, 3);
        holder.rotation = Quaternion.Euler(new(0, 90, 0));
        var shotgun = Holster(localPlayer, "Shotgun", reservedSlot);
        var flashlight = Holster(localPlayer, "Flashlight", 1);
        shotgun.LateUpdate();
        flashlight.LateUpdate();
        // Example: a holder at (1, 2, 3) turned +90° about Y maps the offset (0.26, -0.05, 0.20)
        // to (0.20, -0.05, -0.26), so the shotgun lands near (1.20, 1.95, 2.74).
        Assert.Equal(holder.position + holder.rotation * new Vector3(0.26f, -0.05f, 0.20f), shotgun.transform.position);
        Assert.Equal(holder.rotation * Quaternion.Euler(new(-105, 0, 0)), shotgun.transform.rotation);
        // An item in slot 1 gets no offset.
        Assert.Equal(holder.position, flashlight.transform.position);
    }

    [Fact]
    public void HolsteredWeaponShowsUnlessHidden()
    {
        Assert.True(Holster(localPlayer, "Shotgun", reservedSlot).meshesEnabled);
        Assert.False(Holster(localPlayer, "Flashlight", 1).meshesEnabled);
        ConfigSettings.hideWeaponMeshHolstered.Value = true;
        Assert.False(Holster(localPlayer, "Shotgun", reservedSlot).meshesEnabled);
        // Restores the default so later tests see a shown shotgun.
        ConfigSettings.hideWeaponMeshHolstered.Value = false;
    }
}
