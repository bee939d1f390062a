using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Ixvoto.BusinessObjects.Authentication;
using System.Web.Script.Serialization;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Business;
using Ixvoto.Dictionary;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Base for grid cell controls: reads the bound field from a data object, formats it, and
    /// builds nested rows for list values and child containers.
    /// </summary>
    [ParseChildren(false)]
    public abstract class GenericItemBase : WebUserControl, IGenericElement
    {
        protected Literal litItem;

        //--------------------------------------------------------------
        //---     Begin - Costruttore/Distruttore/Overridden Methods
        //--------------------------------------------------------------
        #region Constructor
        public GenericItemBase()
        {
            // The builder and lists are created here so SelectedKeys and GenericAvailableList are
            // never null by default.
            _htmlStringBuilder = new StringBuilder();
            _genericAvailableList = new List<GenericObject>();
            _selectedKeys = new List<string>();
            _labelOnTheLeft = true;
            _propertyKey = "Id";
            _propertyToDisplay = "Name";
        } 
        #endregion
        //--------------------------------------------------------------
        //---     End - Costruttore/Distruttore/Overridden Methods
        //--------------------------------------------------------------

        //--------------------------------------------------
        //---     Begin - Method
        //--------------------------------------------------
        #region Method
        /// <summary>
        /// Ritorna il tipo particolare di cella attualmente considerata (implementazione virtuale del metodo)
        /// </summary>
        /// <param name="cell">Cella iniziale su cui è possibile andare ad impostare le proprietà da renderizzare in modo univoco</param>
        /// <returns>Cella Popolata dal behavior specifico dell'elemento  in gioco che la sta reingerizzando</returns>
        protected abstract void SetItemSpecificProperty(GenericRenderingCell cell);
        
        /// <summary>
        /// Ritorna il Nome Univo del Controllo nel form (utile per la validazione)
        /// </summary>
        /// <param name="cell">Cella inizialmente collegata all'GenericItemBase</param>
        /// <returns>stringa contenente il nome del controllo da validare</returns>
        protected abstract string GetItemName(GenericRenderingCell cell);

        /// <summary>
        /// Ritorna il dato da forware alla grid a partire dal valore nella post del form
        /// </summary>
        /// <param name="dataFromPost">il dato proveniente dalla post</param>
        /// <param name="cell">cella inizialmente collegata all'GenericItemBase</param>
        /// <returns>il dato da forware alla grid</returns>
        protected abstract string GetDataToForward(string dataFromPost, GenericRenderingCell cell);

        /// <summary>
        /// Ritorna l'Id del Controllo nel Form (utile per la LOD)
        /// </summary>
        /// <param name="cell">cella inizialmente collegata all'GenericItemBase</param>
        /// <returns>l'Id del Controllo nel Form</returns>
        protected abstract string GetItemId(GenericRenderingCell cell);

        #endregion
        //--------------------------------------------------
        //---     End - Method
        //--------------------------------------------------

        //--------------------------------------------------
        //---     Begin - Attribute    
        //--------------------------------------------------
        #region Attribute

        private readonly StringBuilder _htmlStringBuilder;
        #region CSS - NestedTableView
        private string _nestedTableCssClass;
        public string NestedTableCssClass
        {
            get { return _nestedTableCssClass; }
            set { _nestedTableCssClass = value; }
        } 
        #endregion

        #region HTML - Label
        /// <summary>
        /// Tag attribute indicating if the label contains html that need not to be encoded
        /// default value is false
        /// </summary>
        private bool _hasHtmlLabel;

        /// <summary>
        /// Tag attribute indicating if the label contains html that need not to be encoded
        /// default value is false
        /// </summary>
        public bool HasHtmlLabel
        {
            get { return _hasHtmlLabel; }
            set { _hasHtmlLabel = value; }
        } 
        #endregion

        #region Utility Attribute
        
        #region ReadFromPost
        /// <summary>
        /// Tag attribute indicating if the item is to read the data from HttpPost
        /// default value is false
        /// </summary>
        private bool _readFromPost;

        /// <summary>
        /// Tag attribute indicating if the item is to read the data from HttpPost
        /// default value is false
        /// </summary>
        public bool ReadFromPost
        {
            get { return _readFromPost; }
            set { _readFromPost = value; }
        }
        #endregion

        #region SelectedKeysInPost
        /// <summary>
        /// Key passed by the Post of the keys of the GenericObjects selected
        /// default value is an empty List
        /// </summary>
        private List<string> _selectedKeys;
        
        /// <summary>
        /// Property passed by the Post of the keys of the GenericObjects selected
        /// default value is an empty List
        /// </summary>
        public List<string> SelectedKeys
        {
            get { return _selectedKeys; }
            set { _selectedKeys = value; }
        }
        #endregion

        #region AvailableList
        /// <summary>
        /// Available List di oggetti della classe di business
        /// </summary>
        private List<object> _availableList;

        /// <summary>
        /// Available List di oggetti della classe di business
        /// </summary>
        public List<object> AvailableList
        {
            // Setting the list rebuilds GenericAvailableList at once, using the current
            // PropertyKey and PropertyToDisplay, so those must be set first.
            set { _availableList = value; CreateGenericAvailableList(); }
        }
        #endregion

        #region GenericAvailableList
        /// <summary>
        /// generic Available List
        /// default value is an empty List
        /// </summary>
        private List<GenericObject> _genericAvailableList;

        /// <summary>
        /// generic Available List
        /// default value is an empty List
        /// </summary>
        public List<GenericObject> GenericAvailableList
        {
            get { return _genericAvailableList; }
        } 
        #endregion

        #region PropertyToDisplay
        /// <summary>
        /// Key of the property of the object Available List to render
        /// default value is string "Name"
        /// </summary>
        private string _propertyToDisplay;

        /// <summary>
        /// Key of the property of the object Available List to render
        /// default value is string "Name"
        /// </summary>
        public string PropertyToDisplay
        {
            get { return _propertyToDisplay; }
            set { _propertyToDisplay = value; }
        } 
        #endregion
        
        #region PropertyKey
        /// <summary>
        /// Key of the unique identifier property of the object Available List
        /// default value is string "Id"
        /// </summary>
        private string _propertyKey;

        /// <summary>
        /// Key of the unique identifier property of the object Available List
        /// default value is string "Id"
        /// </summary>
        public string PropertyKey
        {
            get { return _propertyKey; }
            set { _propertyKey = value; }
        } 
        #endregion

        #region CELL - CssClass For Disabled
        /// <summary>
        /// the css class of the cell if disabled
        /// </summary>
        private string _cellDisabledCssClass;
            
        /// <summary>
        /// the css class of the cell if disabled
        /// </summary>
        public string CellDisabledCssClass
        {
            get { return _cellDisabledCssClass; }
            set { _cellDisabledCssClass = value; }
        }  
        #endregion

        #endregion //utilityAttribute  
        
        #region GUI - CSS
        /// <summary>
        /// DisablingFieldName
        /// </summary>
        private string _disablingFieldName;
        
        /// <summary>
        /// DisablingFieldName
        /// </summary>
        public string DisablingFieldName
        {
            get { return _disablingFieldName; }
            set { _disablingFieldName = value; }
        } 
        #endregion

        #region Logic Attribute
        /// <summary>
        /// IGenericElement father of the element
        /// </summary>
        public GenericContainer FatherContainer { get { return ((GenericContainer)Father()); } }

        #region SchemaInformation
        /// <summary>
        /// attribute containing the label of the control for i18n support
        /// </summary>
        private string _label;

        /// <summary>
        /// attribute containing the label of the control for i18n support
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        #region DataInformation
        /// <summary>
        /// attribute containing the field name of the object to be databounded
        /// (null for control that has not to be bounded)
        /// </summary>
        private string _fieldName;
        
        /// <summary>
        /// attribute containing the field name of the object to be databounded
        /// (null for control that has not to be bounded)
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        /// <summary>
        /// attribute containing the Header text of this column
        /// (null for control that has not to be bounded)
        /// </summary>
        private string _headerText;

        /// <summary>
        /// attribute containing the Header text of this column
        /// (null for control that has not to be bounded)
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        /// <summary>
        /// tag indicating that the item is a header item
        /// default value false
        /// </summary>
        private bool _isHeader;

        /// <summary>
        /// tag indicating that the item is a header item
        /// default value false
        /// </summary>
        public bool IsHeader
        {
            get { return _isHeader; }
            set { _isHeader = value; }
        }

        /// <summary>
        /// Tag attribute indicating if the element is Selectable
        /// default value is false
        /// </summary>
        private bool _selectable;
        
        /// <summary>
        /// Tag attribute indicating if the element is Selectable
        /// default value is false
        /// </summary>
        public bool Selectable
        {
            get { return _selectable; }
            set { _selectable = value; }
        } 
        #endregion

        #endregion

        #region GUI - Attribute

        /// <summary>
        /// Tag attribute indicating if the Label is on the left of the Control (default true)
        /// </summary>
        private bool _labelOnTheLeft;

        /// <summary>
        /// Tag attribute indicating if the Label is on the left of the Control (default true)
        /// </summary>
        public bool LabelOnTheLeft
        {
            get { return _labelOnTheLeft; }
            set { _labelOnTheLeft = value; }
        }

        #region Span
        /// <summary>
        /// the external container span
        /// </summary>
        private byte _span;
        
        /// <summary>
        /// the external container Span
        /// </summary>
        public byte Span
        {
            get { return _span; }
            set { _span = value; }
        } 
        #endregion

        #endregion //Attributo Tag di Sezione di Governo dei parametri di visualizzazione

        #endregion                                                 

        #endregion
        #region LOGIC And Rendering
        /// <summary>
        /// reference to the GenericGrid
        /// </summary>
        public GenericGrid Grid()
        {
            // Walks up the Parent chain; every parent must implement IGenericElement, or the cast
            // throws.
            return ((IGenericElement)Parent).Grid(); 
        }

        /// <summary>
        /// reiterative information on Father
        /// </summary>
        /// <returns>il generic Container Padre</returns>
        public IGenericElement Father()
        {
            return ((IGenericElement)Parent);
        }

        /// <summary>
        /// reiterative information that split name of the parent containers
        /// </summary>
        /// <returns>Struttura gerarchica separata da underscore</returns>
        public string StructuredControlName()
        {
            // In a data-bound grid the name joins the parent names with underscores, adding
            // FieldName when it is set, for example "Parent_Value"; otherwise it is the control
            // ID.
            if(Grid().IsDataBounded())
            {
                if (FieldName != null)
                     return Father().StructuredControlName() + "_" + FieldName; 
                else
                    return Father().StructuredControlName();
            }
            else
                return ID;
        } 

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates the rendering cell of this item for the given data object
        /// </summary>
        /// <param name="dataObject">the data object of the row (null if none)</param>
        /// <param name="fatherRow">the row that contains the cell</param>
        /// <returns>the populated rendering cell</returns>
        public GenericRenderingCell CreateCell(object dataObject, GenericRenderingRow fatherRow)
        {
            GenericRenderingCell cell = new GenericRenderingCell();
            cell.SchemaCell = this;
            cell.Father = fatherRow;
            object fieldValue = null;

            if (dataObject != null)
            {
                // Serialization errors are swallowed, so the cell is then left without
                // SerializedData.
                if (Selectable && Grid().objectTransformator != null)
                {
                    try
                    {
                        cell.SerializedData = Serialize(Grid().objectTransformator(dataObject));
                    }
                    catch (Exception)
                    {
                    }
                }

                // DataFormattedValue is instance state, so it is reset for every data object.
                DataFormattedValue = "";
                _htmlStringBuilder.Remove(0, _htmlStringBuilder.Length);
                Type dataType = dataObject.GetType();

                // The discriminator value is cast to string, so the property must return a string
                // or null.
                if (CellCssClassDiscriminatorPropertyName != string.Empty)
                {
                    fieldValue = GenericGrid.GetFieldValue(CellCssClassDiscriminatorPropertyName, dataObject, dataType);
                    if (fieldValue != null)
                        cell.CellCssClassByDataType = (string)fieldValue;
                }

                if (DisablingFieldName != null && DisablingFieldName != "")
                {
                    fieldValue = GenericGrid.GetFieldValue(DisablingFieldName, dataObject, dataType);
                    // The flag field means enabled: a false value disables the cell and its row; a
                    // null value leaves both enabled.
                    if (fieldValue != null && !(bool)fieldValue)
                    {
                        cell.Disabled = true;
                        cell.Father.Disabled = true;
                    }
                }

                if (FieldName != null && FieldName != "")
                    fieldValue = GenericGrid.GetFieldValue(FieldName, dataObject, dataType);
            }

            // With no bound value, child containers render rows from the same data object.
            if (fieldValue == null)
            {
                SetItemSpecificProperty(cell);
                foreach (object control in Controls)
                {
                    try
                    {
                        GenericContainer container = control as GenericContainer;
                        if (container != null)
                        {
                            GenericRenderingRow row = container.CreateRow(dataObject);
                            cell.Rows.Add(row);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                Type[] interfaces = fieldValue.GetType().GetInterfaces();

                if (Localized)
                {
                    DataFormattedValue = fieldValue.ToString();
                    // Localized values use the field's text as the dictionary key within ModuleId.
                    DataFormattedValue = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, ModuleId, DataFormattedValue);
                }
                else
                {
                    if (GetInterface(interfaces, "IFormattable") != null)
                    {
                        CultureInfo culture = new CultureInfo(SessionHelper.CultureCode);
                        if (FormatString != null && FormatString.Length > 0)
                            DataFormattedValue = ((IFormattable)fieldValue).ToString(FormatString, culture);
                        else
                            DataFormattedValue = ((IFormattable)fieldValue).ToString("G", culture);
                    }
                    else
                        DataFormattedValue = fieldValue.ToString();
                }

                cell.ValueToDisplay = DataFormattedValue;

                // Interfaces are matched by simple name, so any interface named IList counts as a
                // list.
                if (GetInterface(interfaces, "IList") == null)
                {
                    SetItemSpecificProperty(cell);
                }
                else
                {
                    // For list values each item produces one row per child container; if the first
                    // row is disabled, the cell and its row are disabled too.
                    cell.ValueToDisplay = string.Empty;
                    int rowCount = 0;
                    foreach (object item in (IEnumerable)fieldValue)
                    {
                        foreach (object control in Controls)
                        {
                            try
                            {
                                GenericContainer container = control as GenericContainer;
                                if (container != null)
                                {
                                    GenericRenderingRow row = container.CreateRow(item);
                                    cell.Rows.Add(row);
                                    rowCount++;
                                    if (rowCount == 1 && row.Disabled)
                                    {
                                        cell.Disabled = true;
                                        cell.Father.Disabled = true;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            if (ReadFromPost)
            {
                string itemName = GetItemName(cell);
                // The posted value is HTML-encoded before it is used. A missing field gives null,
                // and nothing is added to SelectedKeys.
                string dataFromPost = HttpUtility.HtmlEncode(Request.Form.Get(itemName));
                if (dataFromPost != null)
                {
                    string dataToForward = GetDataToForward(dataFromPost, cell);
                    // Duplicate keys are not added, so each selected key appears once.
                    if (!SelectedKeys.Contains(dataToForward))
                        SelectedKeys.Add(dataToForward);
                }
            }

            return cell;
        }

        /// <summary>
        /// Returns the interface with the given name, null if not found
        /// </summary>
        private Type GetInterface(Type[] interfaces, string interfaceName)
        {
            foreach (Type interfaceType in interfaces)
            {
                if (interfaceType.Name == interfaceName)
                    return interfaceType;
            }
            return null;
        }

        /// <summary>
        /// Builds the generic Available List from the Available List
        /// </summary>
        private void CreateGenericAvailableList()
        {
            // Every item needs both named properties; a missing one gives a null PropertyInfo and
            // throws. A null key becomes the empty string, and a null text uses the key.
            GenericAvailableList.Clear();
            if (_availableList.Count > 0)
            {
                foreach (object item in _availableList)
                {
                    Type itemType = item.GetType();
                    PropertyInfo property = itemType.GetProperty(PropertyKey);
                    object key = property.GetValue(item, null);
                    if (key == null)
                        key = string.Empty;

                    property = itemType.GetProperty(PropertyToDisplay);
                    object text = property.GetValue(item, null);
                    if (text == null)
                        text = key;

                    GenericAvailableList.Add(new GenericObject(key, text.ToString()));
                }
            }
        }

        private static string Serialize(object value)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string serialized = string.Empty;
            try
            {
                serialized = serializer.Serialize(value);
            }
            catch (Exception)
            {
                throw;
            }
            return serialized;
        }
        #endregion
        //--------------------------------------------------
        //---     End - Logic    
        //--------------------------------------------------

        #region CELL

        #region Attributes
        /// <summary>
        /// the format string to apply to the data binded
        /// </summary>
        private string _formatString;

        /// <summary>
        /// reference to the last data binded with format string applied on it
        /// </summary>
        private string _dataFormattedValue;

        /// <summary>
        /// the inner cell css class
        /// </summary>
        private string _cellCssClass;

        /// <summary>
        /// the inner cell spanned on records
        /// default false
        /// </summary>
        private bool _spannedOnRecords;
        #endregion                                                 

        #region Properties
        /// <summary>
        /// The format string to use in the specificed field
        /// </summary>
        public string FormatString
        {
            get { return _formatString; }
            set { _formatString = value; }
        }

        /// <summary>
        /// The last data binded with FormatString applied on it
        /// </summary>
        protected string DataFormattedValue
        {
            get { return _dataFormattedValue; }
            private set { _dataFormattedValue = value; }
        }
        
        /// <summary>
        /// Indicating if the this control is into list
        /// </summary>
        public bool IsInList { get { return Grid().IsList; } }

        /// <summary>
        /// the inner cell css class
        /// </summary>
        public string CellCssClass
        {
            get { return _cellCssClass; }
            set { _cellCssClass = value; }
        }

        /// <summary>
        /// the inner cell spanned on records
        /// </summary>
        public bool SpannedOnRecords
        {
            get { return _spannedOnRecords; }
            set { _spannedOnRecords = value; }
        }

        /// <summary>
        /// the inner cell css class
        /// </summary>
        private string _cellCssClassDiscriminatorPropertyName = string.Empty;

        /// <summary>
        /// the inner cell css class
        /// </summary>
        public string CellCssClassDiscriminatorPropertyName
        {
            get { return _cellCssClassDiscriminatorPropertyName; }
            set { _cellCssClassDiscriminatorPropertyName = value; }
        }

       

        /// <summary>
        /// the inner cell localize the value to display
        /// default is false
        /// </summary>
        private bool _localized = false;

        /// <summary>
        /// Only used in CreateCell, where it takes priority over FormatString.
        /// </summary>
        public bool Localized { get { return _localized; } set { _localized = value; } }
        
        /// <summary>
        /// ModuleId to retrieve localized item
        /// default value is 1
        /// </summary>
        private int _moduleId = ModuleIdConstants.WebPresentation;
        public int ModuleId
        { get { return _moduleId; } set { _moduleId = value; } }
        #endregion
        #endregion
    }
}
