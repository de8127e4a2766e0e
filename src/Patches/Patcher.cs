/*
 * Harmony patches on GrabbableObject that attach, place and show the weapon kept in the reserved
 * slot. The reserved slot is read only while the synced reserved list contains the plugin's
 * shotgun info. After each LateUpdate, a pocketed reserved weapon that isn't selected is moved to
 * fixed waist offsets from its parent. EnableItemMeshes is adjusted so the config setting decides
 * whether that weapon is drawn.
 */
using GameNetcodeStuff;
using HarmonyLib;
using ReservedItemSlotCore.Data;
using ReservedItemSlotCore.Networking;
using UnityEngine;

namespace ReservedWeaponSlot.Patches;

[HarmonyPatch]
internal static class Patcher
{
    /// <summary>
    /// This offset is in the parent's local axes, because it is rotated by the parent's rotation
    /// before being added to the parent's position.
    /// </summary>
    private static Vector3 playerWaistPositionOffset = new(0.26f, -0.05f, 0.20f);
    private static Vector3 playerWaistRotationOffset = new(-105f, 0f, 0f);

    public static PlayerControllerB localPlayerController => ReservedItemSlotCore.Patches.PlayerPatcher.localPlayerController;

    /// <summary>
    /// Reads the non-public previousPlayerHeldBy field through Harmony's Traverse reflection.
    /// </summary>
    public static PlayerControllerB GetPreviousPlayerHeldBy(GrabbableObject weaponItem) => Traverse.Create(weaponItem).Field("previousPlayerHeldBy").GetValue<PlayerControllerB>();

    /// <summary>
    /// Prefers the selected slot's item and falls back to the reserved slot only when the selected
    /// slot holds null.
    /// </summary>
    public static GrabbableObject GetMainWeapon(PlayerControllerB playerController) => GetCurrentlySelectedWeapon(playerController) ?? GetReservedWeapon(playerController);

    public static GrabbableObject GetReservedWeapon(PlayerControllerB playerController) => SyncManager.syncReservedItemsList.Contains(Plugin.shotgunInfo)
                     ? playerController?.ItemSlots[Plugin.shotgunInfo.indexInInventory]
                     : null;

    public static GrabbableObject GetCurrentlySelectedWeapon(PlayerControllerB playerController) => playerController?.ItemSlots[playerController.currentItemSlot];

    #region Local Client

    [HarmonyPatch(typeof(GrabbableObject), "PocketItem"), HarmonyPostfix]
    public static void OnPocketWeaponLocal(GrabbableObject __instance) => OnPocketWeapon(__instance);

    private static void OnPocketWeapon(GrabbableObject weaponItem)
    {
        if (weaponItem.playerHeldBy == null) return;
    }

    [HarmonyPatch(typeof(GrabbableObject), "EquipItem"), HarmonyPostfix]
    public static void OnEquipWeapon(GrabbableObject __instance)
    {
        if (__instance.playerHeldBy == null) return;
        // The local player's items attach to localItemHolder, and every other player's items
        // attach to serverItemHolder.
        __instance.parentObject = __instance.playerHeldBy == localPlayerController
                                  ? __instance.playerHeldBy.localItemHolder
                                  : __instance.playerHeldBy.serverItemHolder;
    }

    [HarmonyPatch(typeof(GrabbableObject), "DiscardItem"), HarmonyPostfix]
    public static void ResetLayerAfterDiscard(GrabbableObject __instance)
    {

    }

    [HarmonyPatch(typeof(GrabbableObject), "LateUpdate"), HarmonyPostfix]
    public static void SetPositionOffset(GrabbableObject __instance)
    {
        // Only pocketed items with an accepted name are moved, and only when they sit in the
        // reserved slot and aren't also selected, so a weapon in hand keeps its normal placement.
        if (Plugin.shotgunInfo.acceptedItemNames.Contains(__instance.itemProperties.itemName) && __instance.playerHeldBy != null
                                                       && __instance.parentObject != null
                                                       && __instance.isPocketed
                                                       && __instance == GetReservedWeapon(__instance.playerHeldBy)
                                                       && __instance != GetCurrentlySelectedWeapon(__instance.playerHeldBy))
        {
            var parentTransform = __instance.parentObject.transform;
            __instance.transform.rotation = parentTransform.rotation * Quaternion.Euler(playerWaistRotationOffset);
            __instance.transform.position = parentTransform.position + parentTransform.rotation * playerWaistPositionOffset;
        }
    }


    #endregion

    #region Generic

    [HarmonyPatch(typeof(GrabbableObject), "EnableItemMeshes"), HarmonyPrefix]
    public static void OnEnableItemMeshes(ref bool enable, GrabbableObject __instance)
    {
        // As a prefix, this rewrites the enable argument before the original runs, so a pocketed
        // reserved weapon is shown only when hiding is off.
        if (__instance.isPocketed && __instance == GetReservedWeapon(__instance.playerHeldBy))
        {
            enable = !ConfigSettings.hideWeaponMeshHolstered.Value;
        }
    }

    #endregion
}
