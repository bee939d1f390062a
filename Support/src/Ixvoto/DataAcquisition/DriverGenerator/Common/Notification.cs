namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// This object models a user notification that will be relayed back to the framework user interface.</summary>
    /// <remarks>This class is intended to be used as a base class for more specific notifications.</remarks>
    [Serializable]
    [XmlInclude(typeof(Error))]
    public abstract class Notification
    {
        private string _sheetName;
        private string _columnName;
        private string _rowName;     
        private string _description;

        #region Abstract Methods and Properties
        /// <summary>
        /// Returns true if this is an error, false for a warning.</summary>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        [XmlIgnore]
        public abstract bool IsError { get; }

        /// <summary>
        /// Gets the type description of this notification.</summary>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        protected abstract string TypeDescription { get; }
        #endregion

        #region Constructors
        /// <summary>
        /// This is the initial constructor.
		/// </summary>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        protected Notification() { }

        /// <summary>
        /// This is the main constructor.
        /// </summary>
        /// <param name="notificationDescription">This is a human-readable description of the notification.</param>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        protected Notification(string notificationDescription) 
        {
            // Stored as given, with no formatting, so braces in this text are kept literally.
            this.Description = notificationDescription;
        }

        /// <summary>
        /// This is another constructor.
        /// </summary>
        /// <param name="notificationDescription">This is a human-readable description of the notification.</param>
        /// <param name="arg">These are the additional properties about the notification.</param>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        protected Notification(string notificationDescription, params string[] arg) 
        {
            // The string array binds as the format argument list, so each element fills one
            // placeholder: "Value {0} in {1}" with "7", "Data" gives "Value 7 in Data". Braces in
            // the description that are not valid placeholders, or a placeholder index past the
            // last argument, throw FormatException.
            this.Description = String.Format(notificationDescription, arg);
        }
        #endregion


        /// <summary>
        /// This method is used to retrieve a string representation of this object.</summary>
        /// <returns>The string value of this notification.</returns>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        public override string ToString() 
        {
            // A null Description adds nothing, so the line then ends with ": ".
            string notification = this.TypeDescription + ": ";
            notification += this.Description;
            // The location bracket is added only when at least one of the three names is set.
            // Unset names show as blanks, e.g. a description "Bad value" with only the sheet
            // "Data" gives "…: Bad value [Worksheet: Data, Column: , Row: ]".
            if (!String.IsNullOrEmpty(this.SheetName) || !String.IsNullOrEmpty(this.ColumnName) || !String.IsNullOrEmpty(this.RowName))
            {
                notification += " [Worksheet: " + this.SheetName + ", Column: " + this.ColumnName + ", Row: " + this.RowName + "]";
            }

            return notification;
        }

        /// <summary>
        /// This property defines the source worksheet name of this notification</summary>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        public string SheetName
        {
            get
            {
                // Reading back never yields null, even after null is assigned, so ToString and
                // callers can concatenate and test the names without null checks.
                if (this._sheetName == null) return String.Empty;
                return _sheetName;
            }
            set
            {
                this._sheetName = value;
            }
        }

        /// <summary>
        /// This property defines the source column name of this notification</summary>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        public string ColumnName
        {
            get
            {
                if (this._columnName == null) return String.Empty;
                return this._columnName;
            }
            set
            {
                this._columnName = value;
            }
        }

        /// <summary>
        /// This property defines the source row name of this notification</summary>
		/// <from>TOP DG 3.5</from>
		/// <updates>1</updates>
        public string RowName
        {
            get
            {
                if (this._rowName == null) return String.Empty;
                return _rowName;
            }
            set
            {
                this._rowName = value;
            }
        }

        /// <summary>
        /// This property defines the description of this notification
		/// </summary>
		/// <from>TOP DG 3.5</from>
		/// <updates>2</updates>
        public string Description { get { return this._description; } set { this._description = value; } }
    }
}
