// Stand-in for the UIWidgets package, written from the game's calls (not the vendor's code): list and accordion data and item events are kept, nothing is laid out.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UIWidgets
{
    public class ListViewItemEvent : UnityEvent<ListViewItem> { }

    public class ListViewItem : MonoBehaviour
    {
        public int Index = -1;
        public ListViewItemEvent onSelect = new ListViewItemEvent();
        public ListViewItemEvent onDeselect = new ListViewItemEvent();
        public ListViewItemEvent onClickItem = new ListViewItemEvent();
        public bool IsSelected { get; private set; }
        public void Select() { IsSelected = true; onSelect.Invoke(this); }
        public void Deselect() { IsSelected = false; onDeselect.Invoke(this); }
        public void Click() { onClickItem.Invoke(this); }
    }

    public class ListViewCustom<TItemView, TItem> : MonoBehaviour where TItemView : ListViewItem
    {
        public List<TItem> DataSource = new List<TItem>();
        public void RemoveItemAt(int index) { DataSource.RemoveAt(index); }
        public int Add(TItem item) { DataSource.Add(item); return DataSource.Count - 1; }
        public void Clear() { DataSource.Clear(); }
    }

    public class AccordionItem
    {
        public GameObject ToggleObject;
        public GameObject ContentObject;
        public bool Open;
    }

    public class Accordion : MonoBehaviour
    {
        public List<AccordionItem> DataSource = new List<AccordionItem>();
        public void ToggleItem(AccordionItem item) { if (item.Open) Close(item); else Open(item); }
        public void Open(AccordionItem item)
        {
            item.Open = true;
            if (item.ContentObject != null) item.ContentObject.SetActive(true);
        }
        public void Close(AccordionItem item)
        {
            item.Open = false;
            if (item.ContentObject != null) item.ContentObject.SetActive(false);
        }
    }

    public class AccordionItemComponent : MonoBehaviour
    {
        public UnityEvent OnClick = new UnityEvent();
    }
}

namespace UIWidgets.Examples
{
    public class ListViewButtonsItem
    {
        public string Name;
    }

    public class ListViewButtonsComponent : ListViewItem { }

    public class ListViewButtons : ListViewCustom<ListViewButtonsComponent, ListViewButtonsItem> { }
}
