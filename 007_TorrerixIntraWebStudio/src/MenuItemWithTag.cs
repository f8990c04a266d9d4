/*
 * Adds a public Tag field, so any object can travel with a menu item's text and click handler.
 */
using System;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
    public class MenuItemWithTag : MenuItem
    {
        public object Tag;

        public MenuItemWithTag(string text, EventHandler onClick)
            : base(text, onClick)
        {
        }
    }
}
