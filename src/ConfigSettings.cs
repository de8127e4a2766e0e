/*
 * Registers one client-side boolean in the plugin's BepInEx config, defaulting to false, that
 * decides whether the holstered reserved weapon's mesh is hidden.
 */
using BepInEx.Configuration;

namespace ReservedWeaponSlot;

public static class ConfigSettings
{
    public static ConfigEntry<bool> hideWeaponMeshHolstered;

    public static void BindConfigSettings()
    {
        Plugin.Log("BindingConfigs");
        hideWeaponMeshHolstered = Plugin.instance.Config.Bind<bool>("Client", "HideWeaponOnPlayer",
            false,
            "Hides the reserved weapon mesh while holstered. This should hide it in third person mods.");
    }
}
