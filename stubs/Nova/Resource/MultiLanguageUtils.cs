// Replacement for Nova.Resource.Language.MultiLanguageUtils: reads language texts from a .resources file
// whose entries are named "<section>.<key>" (section: a form or control name, or an info section).
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Nova.Resource.Language
{
    using Control = global::System.Windows.Forms.Control; // namespace Nova.Control would hide the type

    public static class MultiLanguageUtils
    {
        /// <summary>Fills <paramref name="table"/> with the section's texts, keys in lower case. False when the file or section is missing.</summary>
        public static bool ReadLanguageResource(string langFile, string section, ref Hashtable table)
        {
            Hashtable read = ReadSection(langFile, section);
            if (read == null)
                return false;
            table = read;
            return true;
        }

        /// <summary>The same for callers that pass the table as <c>out</c>: null when the file or section is missing.</summary>
        public static bool ReadLanguageResource<T>(string langFile, string section, out T table) where T : Hashtable
        {
            table = (T)ReadSection(langFile, section);
            return table != null;
        }

        public static bool UpdateLanguage(string langFile, Control ctrl)
        {
            return ctrl != null && UpdateLanguage(langFile, ctrl.Name, ctrl, null);
        }

        public static bool UpdateLanguage(string langFile, string section, Control ctrl)
        {
            return UpdateLanguage(langFile, section, ctrl, null);
        }

        public static bool UpdateLanguage(string langFile, string section, Control ctrl, IList notUpdateCtrls)
        {
            Hashtable table = ReadSection(langFile, section);
            if (table == null || ctrl == null)
                return false;
            Apply(table, ctrl, notUpdateCtrls);
            return true;
        }

        private static void Apply(Hashtable table, Control ctrl, IList skip)
        {
            if (skip != null && (skip.Contains(ctrl) || skip.Contains(ctrl.Name)))
                return;
            string key = (ctrl.Name ?? "").ToLower();
            if (table.ContainsKey(key))
                ctrl.Text = (string)table[key];
            ToolStrip strip = ctrl as ToolStrip;
            if (strip != null)
                foreach (ToolStripItem item in strip.Items)
                    ApplyItem(table, item, skip);
            if (ctrl.ContextMenuStrip != null)
                foreach (ToolStripItem item in ctrl.ContextMenuStrip.Items)
                    ApplyItem(table, item, skip);
            foreach (Control child in ctrl.Controls)
                Apply(table, child, skip);
        }

        private static void ApplyItem(Hashtable table, ToolStripItem item, IList skip)
        {
            if (skip != null && (skip.Contains(item) || skip.Contains(item.Name)))
                return;
            string key = (item.Name ?? "").ToLower();
            if (table.ContainsKey(key))
                item.Text = (string)table[key];
            ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
            if (dropDown != null)
                foreach (ToolStripItem sub in dropDown.DropDownItems)
                    ApplyItem(table, sub, skip);
        }

        private static Hashtable ReadSection(string langFile, string section)
        {
            if (string.IsNullOrEmpty(langFile) || !File.Exists(langFile) || section == null)
                return null;
            string prefix = section.ToLower() + ".";
            Hashtable table = new Hashtable();
            try
            {
                using (ResourceReader reader = new ResourceReader(langFile))
                {
                    IDictionaryEnumerator entry = reader.GetEnumerator();
                    while (entry.MoveNext())
                    {
                        string name = ((string)entry.Key).ToLower();
                        if (name.StartsWith(prefix))
                            table[name.Substring(prefix.Length)] = Convert.ToString(entry.Value);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return table.Count > 0 ? table : null;
        }
    }
}
