namespace Ixvoto.Dictionary
{
    /// <summary>
    /// A text
    /// </summary>
    public struct DictionaryItemEntry
    {
        /// <summary>
        /// Initliazes a <see cref="DictionaryItemEntry"/>
        /// </summary>
        /// <param name="moduleId">
        /// The module ID
        /// </param>
        /// <param name="labelId">
        /// The label ID
        /// </param>
        /// <param name="text">
        /// An associated text
        /// </param>
        public DictionaryItemEntry(int? moduleId, int labelId, string text)
            : this()
        {
            // Chaining to this() zeroes every field first, since a struct constructor may not call
            // the auto-property setters before that.
            this.ModuleId = moduleId;
            this.LabelId  = labelId;
            // Each constructor sets exactly one of LabelId and LabelKey, and ToString relies on
            // one of them being set.
            this.LabelKey = null;
            this.Text     = text;
        }

        /// <summary>
        /// Initliazes a <see cref="DictionaryItemEntry"/>
        /// </summary>
        /// <param name="moduleId">
        /// The module ID
        /// </param>
        /// <param name="labelKey">
        /// The label key
        /// </param>
        /// <param name="text">
        /// An associated text
        /// </param>
        public DictionaryItemEntry(int? moduleId, string labelKey, string text)
            : this()
        {
            this.ModuleId = moduleId;
            this.LabelId  = null;
            this.LabelKey = labelKey;
            this.Text     = text;
        }

        /// <summary>
        /// The module identifier
        /// </summary>
        internal int? ModuleId
        {
            get;
            private set;
        }

        /// <summary>
        /// The label identifier
        /// </summary>
        internal int? LabelId
        {
            get;
            private set;
        }

        /// <summary>
        /// The component's text
        /// </summary>
        internal string Text
        {
            get;
            private set;
        }

        /// <summary>
        /// The label key
        /// </summary>
        internal string LabelKey
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the <see cref="ModuleId"/>, <see cref="LabelKey"/> or 
        /// <see cref="LabelId"/>, and <see cref="Text"/> arguments
        /// </summary>
        /// <returns>
        /// A <see cref="string"/>
        /// </returns>
        public override string ToString()
        {
            // Module 3, label 12 and text "Save" give "3#12#Save", and with no module "_#12#Save".
            // A key takes priority over an ID, and with neither set LabelId.Value throws.
            return 
                string.Format(
                    "{0}#{1}#{2}", 
                    this.ModuleId == null ? "_" : 
                        this.ModuleId.Value.ToString(), 
                    this.LabelKey ?? this.LabelId.Value.ToString(), 
                    this.Text);
        }
    }
}
