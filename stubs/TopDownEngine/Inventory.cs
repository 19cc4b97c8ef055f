// Replacement for MoreMountains.InventoryEngine (only what the game names: the namespace and a state-only Inventory), written from the game's calls (not the vendor's code).
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.InventoryEngine
{
    public class InventoryItem : ScriptableObject
    {
        public string ItemID;
        public string ItemName;
        public int Quantity = 1;
        public int MaximumStack = 1;
    }

    public class Inventory : MonoBehaviour
    {
        public List<InventoryItem> Content = new List<InventoryItem>();
        public virtual bool AddItem(InventoryItem itemToAdd, int quantity)
        {
            if (itemToAdd == null || quantity <= 0) return false;
            for (int i = 0; i < quantity; i++) Content.Add(itemToAdd);
            return true;
        }
        public virtual bool RemoveItem(InventoryItem item)
        {
            return Content.Remove(item);
        }
        public virtual int GetQuantity(string itemID)
        {
            int n = 0;
            foreach (var it in Content) if (it != null && it.ItemID == itemID) n++;
            return n;
        }
    }
}
