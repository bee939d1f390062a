using System.Collections.Generic;

using Ixvoto.Common;
using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// What every generic setting shares, whatever the type of its value: the key it is stored
    /// under, its flags and its serialized value.
    /// </summary>
    public abstract class AbstractGenericSetting
    {
        private readonly List<string> _tags = new List<string>();

        protected AbstractGenericSetting(string key)
        {
            Key = key;
        }

        #region public properties
        /// <summary>
        /// The key under which the value is stored; GenericSettings finds it by its label.
        /// </summary>
        [MemberLabel(GenericSettings.KeyPropertyLabel)]
        public string Key { get; private set; }

        /// <summary>
        /// True when the setting is shown to the user among the public settings.
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// True when the setting is saved and restored with a backup.
        /// </summary>
        public bool ToBackup { get; set; }

        /// <summary>
        /// True when a change takes effect only after a restart.
        /// </summary>
        public bool NeedsReboot { get; set; }

        /// <summary>
        /// The dictionary entry of the setting's name.
        /// </summary>
        public TranslationEntry TranslationEntry { get; set; }

        /// <summary>
        /// The groups the setting is shown in, e.g. "Email" or "Media".
        /// </summary>
        public ICollection<string> Tags { get { return _tags; } }

        /// <summary>
        /// The current value in its stored text form.
        /// </summary>
        public abstract string SerializedValue { get; }
        #endregion public properties

        #region public methods
        /// <summary>
        /// Writes the current value for a key that the store does not hold yet; a stored value is
        /// left as it is.
        /// </summary>
        public void Persist()
        {
            if (GenericSettings.Persister.GetGenericSetting(Key) == null)
            {
                GenericSettings.Persister.SaveGenericSetting(Key, SerializedValue);
            }
        }

        public override string ToString()
        {
            return Key + ": " + SerializedValue;
        }
        #endregion public methods
    }
}
