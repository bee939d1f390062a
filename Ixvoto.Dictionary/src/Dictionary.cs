#region File Description

/*

Provides the definition of the Dictionary class: the labels of one culture,
found by label ID or label key, with or without a module.

*/

#endregion

using System.Collections.Generic;

namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Holds one culture's texts in a single string map whose key joins the module and the label
    /// (key, or ID as text); every lookup rebuilds the same key.
    /// </summary>
    public sealed class Dictionary
    {
        #region Private Fields

        private readonly Dictionary<string, string> _labels = new Dictionary<string, string>();

        #endregion

        /// <summary>
        /// An entry without a label key is stored under its label ID as text, so ID 42 and key "42"
        /// in the same module share one slot.
        /// </summary>
        internal Dictionary(IEnumerable<DictionaryItemEntry> entries)
        {
            foreach (DictionaryItemEntry entry in entries)
            {
                // A repeated label keeps its last text.
                _labels[Key(entry.ModuleId, entry.LabelKey ?? entry.LabelId.Value.ToString())] = entry.Text;
            }
        }

        #region Public Properties

        public int ItemsCount
        {
            get { return _labels.Count; }
        }

        #endregion

        #region Public Methods

        public bool LabelExists(int labelId)
        {
            return _labels.ContainsKey(Key(null, labelId.ToString()));
        }

        public bool LabelExists(int moduleId, int labelId)
        {
            return _labels.ContainsKey(Key(moduleId, labelId.ToString()));
        }

        public bool LabelExists(string labelKey)
        {
            return _labels.ContainsKey(Key(null, labelKey));
        }

        public bool LabelExists(int moduleId, string labelKey)
        {
            return _labels.ContainsKey(Key(moduleId, labelKey));
        }

        public string GetLabel(int labelId)
        {
            // Each GetLabel indexes the map directly and throws KeyNotFoundException for a missing
            // label; the matching LabelExists tests first.
            return _labels[Key(null, labelId.ToString())];
        }

        public string GetLabel(int moduleId, int labelId)
        {
            return _labels[Key(moduleId, labelId.ToString())];
        }

        public string GetLabel(string labelKey)
        {
            return _labels[Key(null, labelKey)];
        }

        public string GetLabel(int moduleId, string labelKey)
        {
            return _labels[Key(moduleId, labelKey)];
        }

        #endregion

        private static string Key(int? moduleId, string label)
        {
            // A null module becomes "_": module 1 with ID 42 gives "1#42", no module gives "_#42",
            // so labels stored with a module are not found by the overloads without one.
            return (moduleId.HasValue ? moduleId.Value.ToString() : "_") + "#" + label;
        }
    }
}
