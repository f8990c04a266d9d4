/*
 * Lists five Windows Forms control types as toolbox entries and reports the user's choice to the
 * designer host. Each entry is one ToolboxItem object, held both by the ListBox shown through View
 * and by the private IToolboxService exposed as ToolboxService. Changing the list selection makes
 * that item the service's selected item. Double-clicking sends the selected item to the host's
 * ToolPicked. The service keeps one flat list: categories, creators and host arguments are
 * ignored, and each overload forwards to its plain variant.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace IntraWebStudio
{
    /// <summary>
    /// The designer's toolbox: a list of the controls that can be placed on the form.
    /// Double-clicking an entry hands it to the designer host, which lets the root designer create it.
    /// </summary>
    public class Toolbox2
    {
        /// <summary>
        /// Receives the double-clicked item through ToolPicked.
        /// </summary>
        private DesignerHost host;
        private ListBox view = new ListBox();
        private ToolboxItemService toolboxService = new ToolboxItemService();

        public Toolbox2(DesignerHost host)
        {
            this.host = host;
            // The same ToolboxItem instance goes to both the service and the list, so the list's
            // SelectedItem is the very object the service stores as selected. Entries appear in
            // this order: Button, Label, TextBox, CheckBox, Panel.
            foreach (Type type in new Type[] { typeof(Button), typeof(Label), typeof(TextBox), typeof(CheckBox), typeof(Panel) })
            {
                ToolboxItem item = new ToolboxItem(type);
                toolboxService.AddToolboxItem(item);
                view.Items.Add(item);
            }
            view.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            view.DoubleClick += new EventHandler(OnDoubleClick);
        }

        public Control View
        {
            get { return view; }
        }

        public IToolboxService ToolboxService
        {
            get { return toolboxService; }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // When the list selection is cleared, SelectedItem is null and the cast passes null
            // through, which clears the service's selection as well.
            toolboxService.SetSelectedToolboxItem((ToolboxItem)view.SelectedItem);
        }

        private void OnDoubleClick(object sender, EventArgs e)
        {
            // A double-click with no entry selected gives null here and is ignored.
            ToolboxItem item = (ToolboxItem)view.SelectedItem;
            if (item != null)
                host.ToolPicked(item);
        }

        /// <summary>
        /// IToolboxService over the items of the toolbox list.
        /// </summary>
        private class ToolboxItemService : IToolboxService
        {
            /// <summary>
            /// Items in insertion order. Add does not check for duplicates, and Remove drops only
            /// the first matching occurrence.
            /// </summary>
            private ArrayList items = new ArrayList();
            private ToolboxItem selectedItem;

            public CategoryNameCollection CategoryNames
            {
                // No categories are kept, so this is always an empty collection.
                get { return new CategoryNameCollection(new string[0]); }
            }

            public string SelectedCategory
            {
                // Always null, and the setter discards its value, since items are not grouped by
                // category.
                get { return null; }
                set { }
            }

            /// <summary>
            /// Creator callbacks are not stored; all four creator methods do nothing.
            /// </summary>
            public void AddCreator(ToolboxItemCreatorCallback creator, string format) { }
            public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { }
            public void RemoveCreator(string format) { }
            public void RemoveCreator(string format, IDesignerHost host) { }

            /// <summary>
            /// The host and category arguments are dropped, so linked items join the same single
            /// list as ordinary ones.
            /// </summary>
            public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host)
            {
                AddToolboxItem(toolboxItem);
            }

            public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host)
            {
                AddToolboxItem(toolboxItem);
            }

            public void AddToolboxItem(ToolboxItem toolboxItem)
            {
                items.Add(toolboxItem);
            }

            public void AddToolboxItem(ToolboxItem toolboxItem, string category)
            {
                AddToolboxItem(toolboxItem);
            }

            public void RemoveToolboxItem(ToolboxItem toolboxItem)
            {
                items.Remove(toolboxItem);
            }

            public void RemoveToolboxItem(ToolboxItem toolboxItem, string category)
            {
                RemoveToolboxItem(toolboxItem);
            }

            /// <summary>
            /// The serialized form of an item is the item itself. SerializeToolboxItem returns it
            /// unchanged, and this method casts it back, yielding null for anything that is not a
            /// ToolboxItem.
            /// </summary>
            public ToolboxItem DeserializeToolboxItem(object serializedObject)
            {
                return serializedObject as ToolboxItem;
            }

            public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host)
            {
                return DeserializeToolboxItem(serializedObject);
            }

            public object SerializeToolboxItem(ToolboxItem toolboxItem)
            {
                return toolboxItem;
            }

            public bool IsToolboxItem(object serializedObject)
            {
                return serializedObject is ToolboxItem;
            }

            public bool IsToolboxItem(object serializedObject, IDesignerHost host)
            {
                return IsToolboxItem(serializedObject);
            }

            /// <summary>
            /// Any ToolboxItem is supported; the host and filter attributes are not consulted.
            /// </summary>
            public bool IsSupported(object serializedObject, IDesignerHost host)
            {
                return IsToolboxItem(serializedObject);
            }

            public bool IsSupported(object serializedObject, ICollection filterAttributes)
            {
                return IsToolboxItem(serializedObject);
            }

            /// <summary>
            /// Both getters return the one stored selection, whatever host is passed.
            /// </summary>
            public ToolboxItem GetSelectedToolboxItem()
            {
                return selectedItem;
            }

            public ToolboxItem GetSelectedToolboxItem(IDesignerHost host)
            {
                return selectedItem;
            }

            public void SetSelectedToolboxItem(ToolboxItem toolboxItem)
            {
                selectedItem = toolboxItem;
            }

            /// <summary>
            /// This clears only the service's selection; the list still shows its highlight.
            /// GetSelectedToolboxItem then returns null until the list selection changes again.
            /// </summary>
            public void SelectedToolboxItemUsed()
            {
                selectedItem = null;
            }

            public ToolboxItemCollection GetToolboxItems()
            {
                // ToArray copies into a new typed array, so the returned collection does not
                // change when items are added or removed later.
                return new ToolboxItemCollection((ToolboxItem[])items.ToArray(typeof(ToolboxItem)));
            }

            public ToolboxItemCollection GetToolboxItems(IDesignerHost host)
            {
                return GetToolboxItems();
            }

            public ToolboxItemCollection GetToolboxItems(string category)
            {
                return GetToolboxItems();
            }

            public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host)
            {
                return GetToolboxItems();
            }

            public void Refresh() { }

            /// <summary>
            /// Returns false: the toolbox never sets a cursor of its own.
            /// </summary>
            public bool SetCursor()
            {
                return false;
            }
        }
    }
}
