// SelmeTro.UI.ContextMenuStripLanguage (the product's own logic): sets a context menu's texts from a language table.
using System.Collections;
using System.Windows.Forms;

namespace SelmeTro.UI
{
    public static class ContextMenuStripLanguage
    {
        /// <summary>Sets the text of each item (and sub-item) whose lower-cased name is a key of <paramref name="table"/>.</summary>
        public static void UpdateContextMenuStripLanguage(Hashtable table, ContextMenuStrip menu)
        {
            if (table != null && menu != null)
                UpdateItems(table, menu.Items);
        }

        private static void UpdateItems(Hashtable table, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                object text = table[(item.Name ?? "").ToLower()];
                if (text != null)
                    item.Text = text.ToString();
                ToolStripDropDownItem drop = item as ToolStripDropDownItem;
                if (drop != null)
                    UpdateItems(table, drop.DropDownItems);
            }
        }
    }
}
