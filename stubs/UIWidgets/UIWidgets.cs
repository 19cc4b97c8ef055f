// Stand-in for the UIWidgets package, written from the game's calls (not the vendor's code): list and accordion data and item events are kept, nothing is laid out.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
        public void Click() { onClickItem.Invoke(this); }
        internal void NewEvents() { onSelect = new ListViewItemEvent(); onDeselect = new ListViewItemEvent(); onClickItem = new ListViewItemEvent(); }
    }

    public class ObservableList<T> : Collection<T>
    {
        public event Action OnChange;
        void Changed() { if (OnChange != null) OnChange(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    // Keeps one active copy of DefaultItem per data item under Container (DefaultItem's parent when unset).
    public class ListViewCustom<TItemView, TItem> : MonoBehaviour where TItemView : ListViewItem
    {
        public TItemView DefaultItem;
        public Transform Container;
        readonly List<TItemView> views = new List<TItemView>();
        ObservableList<TItem> dataSource;

        public ObservableList<TItem> DataSource
        {
            get { if (dataSource == null) { dataSource = new ObservableList<TItem>(); dataSource.OnChange += UpdateView; } return dataSource; }
            set
            {
                if (dataSource != null) dataSource.OnChange -= UpdateView;
                dataSource = value ?? new ObservableList<TItem>();
                dataSource.OnChange += UpdateView;
                UpdateView();
            }
        }

        public void RemoveItemAt(int index) { DataSource.RemoveAt(index); }
        public int Add(TItem item) { DataSource.Add(item); return DataSource.Count - 1; }

        protected virtual void SetData(TItemView view, TItem item) { }

        public void UpdateView()
        {
            if (DefaultItem == null) return;
            Transform parent = Container != null ? Container : DefaultItem.transform.parent;
            DefaultItem.gameObject.SetActive(false);
            while (views.Count < dataSource.Count)
            {
                TItemView v = Instantiate(DefaultItem, parent);
                v.NewEvents();
                views.Add(v);
            }
            for (int i = 0; i < views.Count; i++)
            {
                bool used = i < dataSource.Count;
                views[i].gameObject.SetActive(used);
                if (!used) continue;
                views[i].Index = i;
                SetData(views[i], dataSource[i]);
            }
        }
    }

    public class AccordionItem
    {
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

    public class AccordionItemComponent : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler, UnityEngine.EventSystems.ISubmitHandler
    {
        public UnityEvent OnClick = new UnityEvent();
        public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData) { OnClick.Invoke(); }
        public void OnSubmit(UnityEngine.EventSystems.BaseEventData eventData) { OnClick.Invoke(); }
    }
}

namespace UIWidgets.Examples
{
    public class ListViewButtonsItem
    {
        public string Name;
    }

    public class ListViewButtonsComponent : ListViewItem
    {
        public ListViewButtonsItem Item;
    }

    public class ListViewButtons : ListViewCustom<ListViewButtonsComponent, ListViewButtonsItem>
    {
        protected override void SetData(ListViewButtonsComponent view, ListViewButtonsItem item) { view.Item = item; }
    }
}
