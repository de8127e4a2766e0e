/*
 * Awake stores the instance that Log writes through, so Log works only after Awake; it then binds
 * the settings and applies every Harmony patch in this assembly.
 */
using BepInEx;
using HarmonyLib;
using ReservedItemSlotCore.Data;

namespace ReservedWeaponSlot;

[BepInPlugin("ReservedWeaponSlot", "ReservedWeaponSlot", "1.0.0")]
public class Plugin : BaseUnityPlugin
{
    public static Plugin instance;
    public static ReservedItemInfo shotgunInfo = new("Shotgun");

    private void Awake()
    {
        instance = this;
        ConfigSettings.BindConfigSettings();
        new Harmony("ReservedWeaponSlot").PatchAll();
    }

    public static void Log(string message) => instance.Logger.LogInfo(message);
}
