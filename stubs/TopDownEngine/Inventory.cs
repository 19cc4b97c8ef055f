// Replacement for MoreMountains.InventoryEngine (only what the game names: the namespace and a state-only Inventory), written from the game's calls (not the vendor's code).
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.InventoryEngine
{
    public class InventoryItem : ScriptableObject
    {
    }

    public class Inventory : MonoBehaviour
    {
        public List<InventoryItem> Content = new List<InventoryItem>();
    }
}
