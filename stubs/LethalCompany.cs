// Stand-in for the game's own classes that the plug-in patches and reads.
using UnityEngine;

public class Item
{
    public string itemName;
}

public class GrabbableObject : MonoBehaviour
{
    public Item itemProperties;
    public GameNetcodeStuff.PlayerControllerB playerHeldBy;
    public Transform parentObject;
    public bool isPocketed;
    public bool meshesEnabled = true;

    public virtual void EquipItem()
    {
        isPocketed = false;
        EnableItemMeshes(true);
    }

    public virtual void PocketItem()
    {
        isPocketed = true;
        EnableItemMeshes(false);
    }

    public virtual void DiscardItem() => playerHeldBy = null;

    /// <summary>
    /// Copies only the position and needs a parent set; the game's version checks for a missing
    /// parent and also copies rotation and item offsets.
    /// </summary>
    public virtual void LateUpdate() => transform.position = parentObject.position;

    public void EnableItemMeshes(bool enable) => meshesEnabled = enable;
}

namespace GameNetcodeStuff
{
    public class PlayerControllerB : MonoBehaviour
    {
        public GrabbableObject[] ItemSlots = new GrabbableObject[4];
        public int currentItemSlot;
        public Transform localItemHolder = new(), serverItemHolder = new();
    }
}
