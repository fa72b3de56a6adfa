// SelmeTro.Common's small helpers (the product's own logic): language texts from a Hashtable, and the list of effects in use.
using System.Collections;
using System.Collections.Generic;
using Nova.Players;
using Nova.Resource.Language;

namespace SelmeTro.Common
{
    public static class ResourceFromHashtable
    {
        /// <summary>The text stored under <paramref name="key"/> (keys are lower case), else <paramref name="defaultText"/>.</summary>
        public static string GetLangText(Hashtable table, string key, string defaultText)
        {
            if (table == null || key == null)
                return defaultText;
            object text = table[key.ToLower()];
            return text == null ? defaultText : text.ToString();
        }

        /// <summary>Reads <paramref name="section"/> of the language file into <paramref name="table"/>.</summary>
        public static bool ReadLanguageResource(string langFile, string section, ref Hashtable table)
        {
            return MultiLanguageUtils.ReadLanguageResource(langFile, section, ref table);
        }
    }

    public static class UseEffectCollection
    {
        private static readonly List<EffectName> _usedEffect = new List<EffectName>();
        private static readonly List<string> _usedEffectName = new List<string>();

        public static List<EffectName> UsedEffect { get { return _usedEffect; } }
        public static List<string> UsedEffectName { get { return _usedEffectName; } }

        /// <summary>Every effect is in use by default.</summary>
        public static void LoadDefaultEffect()
        {
            _usedEffect.Clear();
            _usedEffectName.Clear();
            foreach (EffectName effect in System.Enum.GetValues(typeof(EffectName)))
            {
                _usedEffect.Add(effect);
                _usedEffectName.Add(effect.ToString());
            }
        }
    }
}
