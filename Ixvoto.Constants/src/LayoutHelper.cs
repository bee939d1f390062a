/*
 * Holds the shared values of a layout designer and viewer, along with small static helpers. The
 * values include property keys, display names and descriptions, file-dialog filters,
 * working-folder paths under the application base directory, and default sizes and offsets. The
 * helpers open Windows Forms file dialogs and load XML from the chosen file, create or empty
 * folders, and compare object types by simple name. They also format colors as hex, RGB, ARGB or
 * HTML text, and turn images into bytes or Base64 text and back. Static fields are initialised in
 * declaration order, so the PATH_ values depend on the FOLDER_ values and GetApplicationPath, and
 * WorkingFolders depends on the PATH_ values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Ixvoto.Constants
{
    /// <summary>
    /// The class is static, non-nested and non-generic because it declares the extension methods
    /// IsATypeOf and IsNotATypeOf, and C# only allows extension methods in such a class.
    /// </summary>
    public static class LayoutHelper
    {
        #region Values Constants
         /// <summary>
         /// Most values here are public static fields rather than const, so any code can reassign
         /// them at run time and later readers see the new value. The const members are instead
         /// copied into calling assemblies when those assemblies compile.
         /// </summary>
         public static string COMPONENT_PROPERTY_DESCRIPTOR_NAMING_FOR_NAME = "Name-User";

         public static string ROOT_COMPONENT_TYPEOF_COMPONENT_NAME = "Component1";

         public static string ROOT_COMPONENT_TYPEOF_CONTROL_NAME = "Control1";

         public static string ROOT_COMPONENT_TYPEOF_FORM_NAME = "Form1";

         public static string ROOT_COMPONENT_TYPEOF_USERCONTROL_NAME = "UserControl1";

         public static Point HOST_LOCATION =  new Point(0, 0);

         public static string TRANSPARENT_COLOR_ALIAS_NAME = "ffffffff";

         /// <summary>
         /// Compared against Color.Name in ConvertColorToHexFormat and
         /// GetTransparentColorWhenNotSupported. It matches the name reported by the known color
         /// Color.Transparent. A color built with Color.FromArgb(0, 255, 255, 255) does not match,
         /// because an unnamed color reports its hex value as its Name.
         /// </summary>
         public static string TRANSPARENT = "Transparent";

         public static string FILE_DEFAULT_XML_EXTENSION = "xml";

         /// <summary>
         /// Dialog filters alternate a description and a pattern, separated by '|', with ';'
         /// between the patterns of one entry. This filter has one entry; the image and layout
         /// filters below add an All Files entry.
         /// </summary>
         public static string FILE_XML_FILTER = "Xml Files|*.xml";

         public static string FILE_IMAGES_FILTER = "Image Files|*.jpg;*.gif;*.bmp;*.png;*.jpeg|All Files|*.*";

         public static string FILE_LAYOUT_FILTER = "Xml Files|*.xml|All Files|*.*";

         public static string TB_AGGREGATE_ITEM_DISPLAY_NAME = "AGGREGATE";

         public static string TB_UNSELECT_ITEM_DISPLAY_NAME = "<Unselect Item>";

         public static string TV_ROOT_COMMAND_NAME = "[command] ";

         public static string TV_ROOT_DEVICE_NAME = "[device] ";

         public static string TV_ROOT_INTERFACE_NAME = "[interface] ";

         public static string TV_ROOT_NODE_NAME = "[CurrentConfigurationResponse]";

         public static string TV_ROOT_RESOUCE_NAME = "[resource] ";

         /// <summary>
         /// An absolute path on drive C, unlike the PATH_ values, which follow the application base
         /// directory.
         /// </summary>
         public static string TV_AUTOMATICSNAPSHOTBACKUP_FILENAME = "C:\\Dalvato\\Renvora\\bin\\AutomaticBackupNetworkNamingSnapshot.xml";

         /// <summary>
         /// Auxiliar property for the refresh frequency of a layout
         /// </summary>
         public const int LAYOUT_VIEWER_REFRESH_FREQUENCY_IN_SECS = 60;

         /// <summary>
         /// The FOLDER_ fields must stay declared above the PATH_ fields, because static
         /// initializers run in textual order. A FOLDER_ field moved below would still be null when
         /// Path.Combine reads it. Path.Combine throws ArgumentNullException for a null part, which
         /// makes the class fail its type initialization.
         /// </summary>
         private static string FOLDER_AGGREGATIONS = "Aggregations Saved";

         private static string FOLDER_EXPORT = "Export";

         public static string FOLDER_IMAGES = "Images";

         /// <summary>
         /// Absolute like TV_AUTOMATICSNAPSHOTBACKUP_FILENAME, and so not one of the base-directory
         /// paths gathered in WorkingFolders.
         /// </summary>
         public static string TGO_LOCAL_FOLDER_EXPORT = "C:\\Dalvato\\Renvora\\bin\\Layouts";

         private static string FOLDER_LAYOUTS_SAVED = "Layout Saved";

         public static string FOLDER_NETWORKS = "Networks-Device Templates";

         /// <summary>
         /// Each PATH_ value joins the base directory with a folder name; for example, a base of
         /// C:\App\ and FOLDER_AGGREGATIONS give C:\App\Aggregations Saved. The value is computed
         /// once, on first use of the class, so reassigning a FOLDER_ field afterwards does not
         /// change it.
         /// </summary>
         public static string PATH_AGGREGATIONS = Path.Combine(GetApplicationPath(), FOLDER_AGGREGATIONS);

         public static string PATH_EXPORT = Path.Combine(GetApplicationPath(), FOLDER_EXPORT);

         public static string PATH_IMAGES = Path.Combine(GetApplicationPath(), FOLDER_IMAGES);

         public static string PATH_LAYOUTS_SAVED = Path.Combine(GetApplicationPath(), FOLDER_LAYOUTS_SAVED);

         public static string PATH_NETWORKS = Path.Combine(GetApplicationPath(), FOLDER_NETWORKS);

         /// <summary>
         /// Holds the five base-directory paths in the order networks, aggregations, saved layouts,
         /// images, export. It must follow the PATH_ fields for the same initialization-order
         /// reason. The array copies their values at that moment, so reassigning a PATH_ field
         /// later leaves the array unchanged.
         /// </summary>
         public static string[] WorkingFolders = new string[] { PATH_NETWORKS,
                                                        PATH_AGGREGATIONS,
                                                        PATH_LAYOUTS_SAVED,
                                                        PATH_IMAGES,
                                                        PATH_EXPORT };

         #endregion
         
         #region Filename Constants
         
         public static string FORM_HOST_SERIALIZATION_EXTENSION = "xmlh";

         public static string FORM_HOST_XML = "frmHost.xml";
         
         public static string AGGREGATE_LIST = "AggregateList.xml";

         /// <summary>
         /// Same base name as AGGREGATE_LIST with the FORM_HOST_SERIALIZATION_EXTENSION ending
         /// spelled out literally. Changing that extension does not update this value.
         /// </summary>
         public static string FORMHOST_AGGREGATE_LIST = "AggregateList.xmlh";

         public static string PICTUREBOX_CONTROL_XML = "pbxControl.xml";

         public static string PICTUREBOX_NATIVE_XML = "pbx.xml";

         public static string TEXTBOX_CONTROL_XML = "tbxControl.xml";

         public static string TEXTBOX_NATIVE_XML = "tbx.xml";
         #endregion
         
         #region Others Constants

         /// <summary>
         /// Auxiliar property for the aggregate container
         /// displacement for locate every control-aggregate
         /// </summary>
         public static int AGGREGATE_CONTAINER_X_LOCATION = 9999;

         public static int AGGREGATE_CONTAINER_Y_LOCATION = 9999;

         /// <summary>
         /// Auxiliar properties for the X and Y coordinates
         /// adding to the duplicate control in the layout
         /// Then we will displace the new duplicate control X and Y adding to the coordinates
         /// </summary>
         public static int DISPLACEMENT_X_ADDING_FOR_DUPLICATION = 30;

         /// <summary>
         /// Adding both displacement values to a control at (100, 40) gives (130, 70).
         /// </summary>
         public static int DISPLACEMENT_Y_ADDING_FOR_DUPLICATION = 30;

         public static int LACK_CONTAINER_HEIGHT = 0;

         public static int LACK_CONTAINER_WIDTH = 0;

         public static char SPLIT_CHAR = ';';

         public static string DESIGNER_DEFAULT_NAME = "[MyLayout]";

         public static int TEXTBOX_INIT_WIDTH = 50;
         public static int TEXTBOX_INIT_HEIGTH = 10;

         public static int PADDING_BETWEEN_TEXTBOX_AND_IMAGE = 5;
         public static int IMAGE_X_PADDING_FROM_CONTAINER = 10;
         public static int IMAGE_Y_PADDING_FROM_CONTAINER = 10;

         public static int TEXTBOX_X_PADDING_FROM_CONTAINER = 10;
         public static int TEXTBOX_Y_PADDING_FROM_CONTAINER = 10;

         public static int AGGREGATION_X_PADDING = 0;
         public static int AGGREGATION_Y_PADDING = 0;

         public static int MINIMUN_PICTURE_WIDTH = 5;
         public static int MINIMUN_PICTURE_EIGHT = 5;
         #endregion

         #region Categories Constants
         /// <summary>
         /// Category names are const, so they can be used as attribute arguments such as
         /// CategoryAttribute, which only accept compile-time constants; static string fields
         /// cannot be used there.
         /// </summary>
         public const string CONTAINER_CATEGORY = "Container";

         public const string VIEWER_CATEGORY = "Viewer";

         public const string DESIGNER_CATEGORY = "Designer";

         public const string IMAGE_CATEGORY = "Image";

         public const string TEXT_CATEGORY = "Textual";

         public const string MULTIVALUES_CATEGORY = "Multivalues";

         public const string SLIDER_CATEGORY = "Slider";

         public const string LINK_CATEGORY = "Link";

         public const string DEVICE_CATEGORY = "Device";
         
         #endregion

         #region Properties Constants
         /// <summary>
         /// For drag and drop support
         /// </summary>
         public static Color DRAG_AND_DROP_MOUSE_OVER_COLOR = Color.Gold;

         public static char SPLIT_CHAR_DOT = '.';
         
         public static char SPLIT_CHAR_PIPE = '|';
         
         /// <summary>
         /// A five-character separator, unlike the single-char SPLIT_CHAR, SPLIT_CHAR_DOT and
         /// SPLIT_CHAR_PIPE. Splitting on it needs the string-based overload of String.Split, not
         /// the char one. Its text also contains '|', so splitting by SPLIT_CHAR_PIPE would break
         /// it apart.
         /// </summary>
         public static string DRAG_DROP_SPLIT_STRONG_CHAR = "<|#|>";
         
         /// <summary>
         /// These tags are compared as text, so they must match exactly. IS_DEVICE_SENDER_DRAGDROP
         /// has the same text as DEVICE_CATEGORY, but this one is a mutable static field and that
         /// one is const.
         /// </summary>
         public static string IS_INTERFACE_SENDER_DRAGDROP = "Interface";
         public static string IS_DEVICE_SENDER_DRAGDROP = "Device";
         public static string IS_RESOURCE_SENDER_DRAGDROP = "Resource";
         public static string IS_COMMAND_SENDER_DRAGDROP = "Command";
         public static string IS_PARAMETER_SENDER_DRAGDROP = "Parameter";

         /// <summary>
         /// The const PROPERTY_ keys can serve as attribute arguments. The multistate, slider,
         /// link, parameter and command keys further down are static fields and cannot.
         /// </summary>
         public const string PROPERTY_NAME = "Name";
         
         public const string PROPERTY_TITLE = "Title";

         public const string PROPERTY_TITLE_POSITION = "TitlePosition";
         
         public const string PROPERTY_BACKCOLOR = "BackColor";
         
         public const string PROPERTY_BACKGROUNDIMAGE = "BackgroundImage";
         
         public const string PROPERTY_BACKGROUNDIMAGE_LAYOUT = "BackgroundImageLayout";
         
         public const string PROPERTY_FONT_SETTINGS = "FontSettings";
         
         public const string PROPERTY_FONT_COLOR = "FontColor";
         
         public const string PROPERTY_ALLOWDROP = "AllowDrop";
         
         public const string PROPERTY_SURFACE_SIZE = "SurfaceSize";
         
         public const string PROPERTY_LAYOUT_USER_ACCESS_LEVEL = "LayoutUserAccessLevel";
         
         public const string PROPERTY_LAYOUT_REFRESH_FREQUENCY = "LayoutRefreshFrequency";
         
         public const string PROPERTY_PARAMETRIC_LAYOUT = "ParametricLayout";
         //----------------------------------------------------------------------
         public const string PROPERTY_CONTAINER_BACKCOLOR = "ContainerBackColor";
         
         public const string PROPERTY_CONTAINER_LOCATION = "ContainerLocation";
         
         public const string PROPERTY_CONTAINER_SIZE = "ContainerSize";
         
         public const string PROPERTY_CONTAINER_AREA_WIDTH = "ContainerAreaWidth";
         
         public const string PROPERTY_CONTAINER_AREA_HEIGHT = "ContainerAreaHeight";
         
         public const string PROPERTY_CONTAINER_NAME = "ContainerName";
         //----------------------------------------------------------------------
         public const string PROPERTY_IMAGE = "Picture";
         
         public const string PROPERTY_IMAGE_ROTATION = "PictureRotation";
         
         public const string PROPERTY_IMAGE_SIZE = "PictureSize";
         
         public const string PROPERTY_IMAGE_BORDER_SIZE = "PictureBorderSize";
         
         public const string PROPERTY_IMAGE_BORDER_COLOR = "PictureBorderColor";
         //----------------------------------------------------------------------
         public const string PROPERTY_TEXTBOX_TEXT = "Text";
         
         public const string PROPERTY_TEXTBOX_LOCATION = "TextLocation";
         
         public const string PROPERTY_TEXTBOX_FONT = "TextFont";
         
         public const string PROPERTY_TEXTBOX_COLOR = "TextColor";
         
         public const string PROPERTY_TEXTBOX_BACKGROUND_COLOR = "TextBackgroundColor";
         
         public const string PROPERTY_TEXTBOX_CONTENT_TYPE = "TextContentType";
         
         public const string PROPERTY_TEXTBOX_CONTENT_ALIGN = "TextContentAlign";
         
         public const string PROPERTY_TEXTBOX_SIZE = "TextSize";
         
         public const string PROPERTY_TEXTBOX_DEVICE = "TextDevice";
         
         public const string PROPERTY_TEXTBOX_RESOURCE = "TextResource";
         
         public const string PROPERTY_TEXTBOX_TOOLTIP = "TextTooltip";         

         public static string PROPERTY_MULTISTATE = "MultiState";
         
         public static string PROPERTY_MULTISTATE_IMAGE_PATTERN = "ImagePattern";
         
         public static string PROPERTY_MULTISTATE_PATTERN = "Pattern";
         
         public static string PROPERTY_MULTISTATE_DEFAULTIMAGE = "DefaultImage";

         public static string PROPERTY_MULTISTATE_FIRST_PATTERN_IMAGE = "FirstPatternImage";

         //Slider properties
         public static string PROPERTY_SLIDER_MINVALUE = "MinValue";

         public static string PROPERTY_SLIDER_MAXVALUE = "MaxValue";

         public static string PROPERTY_SLIDER_FILLING_COLOR = "FillingColor";

         public static string PROPERTY_SLIDER_BACKGROUND_COLOR = "BackgroundColor";

         public static string PROPERTY_SLIDER_ISHORIZONTAL = "IsHorizontal";

         public static string PROPERTY_LINK_NAME = "LinkName";

         public static string PROPERTY_PARAMETER_LABEL = "ParameterLabel";

         public static string COMMAND_PARAMETER_LABEL = "CommandLabel";

         #endregion

         #region Properties Descriptors
         /// <summary>
         /// Display name and description pairs are const so they can be passed to
         /// DisplayNameAttribute and DescriptionAttribute, which take compile-time constants.
         /// </summary>
         public const string HOST_NAME_DISPLAYNAME = "Designer Name";

         public const string HOST_NAME_DESCRIPTION = "Name of Designer";

         public const string HOST_TITLE_DISPLAYNAME = "Title";

         public const string HOST_TITLE_DESCRIPTION = "Title of Layout";

         public const string HOST_TITLE_POSITION_DISPLAYNAME = "Title Location";

         public const string HOST_TITLE_POSITION_DESCRIPTION = "Title Location of Layout";

         public const string HOST_BACKCOLOR_DISPLAYNAME = "Backcolor";

         public const string HOST_BACKOLOR_DESCRIPTION = "Backcolor of Layout";

         public const string HOST_BACKGROUNDIMAGE_DISPLAYNAME = "Background Image";

         public const string HOST_BACKGROUNDIMAGE_DESCRIPTION = "Background image of Layout";

         public const string HOST_BACKGROUNDIMAGE_NAME_DISPLAYNAME = "Background Image Name";

         public const string HOST_BACKGROUNDIMAGE_NAME_DESCRIPTION = "Background image name of Layout";

         public const string HOST_BACKGROUNDIMAGE_DISPLAY_DISPLAYNAME = "Background Image Display";

         public const string HOST_BACKGROUNDIMAGE_DISPLAY_DESCRIPTION = "Background Image display of Layout";

         public const string HOST_FONT_SETTINGS_DISPLAYNAME = "Font Settings";

         public const string HOST_FONT_SETTINGS_DESCRIPTION = "Font settings of Layout";

         public const string HOST_FONT_COLOR_DISPLAYNAME = "Font Color";

         public const string HOST_FONT_COLOR_DESCRIPTION = "Font Color of Layout";

         public const string HOST_SURFACE_SIZE_DISPLAYNAME = "Designer Size";

         public const string HOST_SURFACE_SIZE_DESCRIPTION = "Size of Designer";

         public const string HOST_ACCESS_LEVEL_DISPLAYNAME = "Access Level";

         public const string HOST_ACCESS_LEVEL_DESCRIPTION = "Access Level of Layout";

         public const string HOST_REFRESH_FREQUENCY_DISPLAYNAME = "Refresh Frequency";

         public const string HOST_REFRESH_FREQUENCY_DESCRIPTION = "Refresh Frequency of Layout";

         public const string HOST_PARAMETRIC_LAYOUT_DISPLAYNAME = "Parametric Layout";

         public const string HOST_PARAMETRIC_LAYOUT_DESCRIPTION = "Parametric Layout";

         //----------------------------------------------------------------------
         public const string CONTAINER_BACKCOLOR_DISPLAYNAME = "Container BackColor";

         public const string CONTAINER_BACKCOLOR_DESCRIPTION = "Backcolor of container";

         public const string CONTAINER_LOCATION_DISPLAYNAME = "Container Location";

         public const string CONTAINER_LOCATION_DESCRIPTION = "Location of control's container";

         public const string CONTAINER_SIZE_DISPLAYNAME = "Container Size";

         public const string CONTAINER_SIZE_DESCRIPTION = "Size of control's container";

         public const string CONTAINER_AREAWIDTH_DISPLAYNAME = "Layout Area Width";

         public const string CONTAINER_AREAWIDTH_DESCRIPTION = "Width of the Layout Area";

         public const string CONTAINER_AREAHEIGHT_DISPLAYNAME = "Layout Area Height";

         public const string CONTAINER_AREAHEIGHT_DESCRIPTION = "Height of the Layout Area";

         public const string CONTAINER_NAME_DISPLAYNAME = "Container Name";

         public const string CONTAINER_NAME_DESCRIPTION = "Name of the Layout Area";

         //Slider Descriptors
         public const string SLIDER_MINVALUE_DISPLAYNAME = "Min Value";

         public const string SLIDER_MINVALUE_DESCRIPTION = "Min Value of graduated scale of Slider";

         public const string SLIDER_MAXVALUE_DISPLAYNAME = "Max Value";

         public const string SLIDER_MAXVALUE_DESCRIPTION = "Max Value of graduated scale of Slider";

         public const string SLIDER_ISHORIZONTAL_DISPLAYNAME = "Horizontal display";

         public const string SLIDER_ISHORIZONTAL_DESCRIPTION = "Horizontal view of Slider if true, otherwise (false) vertical view";

         public const string SLIDER_FILLINGCOLOR_DISPLAYNAME = "Filling Color";

         public const string SLIDER_FILLINGCOLOR_DESCRIPTION = "Filling Color of Slider";

         public const string SLIDER_BACKGROUNDCOLOR_DISPLAYNAME = "Background Color";

         public const string SLIDER_BACKGROUNDCOLOR_DESCRIPTION = "Background Color of Slider";

         //----------------------------------------------------------------------
         public const string MULTISTATE_IMAGEPATTERN_DISPLAYNAME = "Image Pattern";

         public const string MULTISTATE_IMAGEPATTERN_DESCRIPTION = "Image Pattern";

         public const string MULTISTATE_PATTERN_DISPLAYNAME = "Pattern";

         public const string MULTISTATE_PATTERN_DESCRIPTION = "Pattern";

         public const string MULTISTATE_LIST_DISPLAYNAME = "MultiState";

         public const string MULTISTATE_LIST_DESCRIPTION = "MultiState";

         public const string MULTISTATE_DEFAULTIMAGE_DISPLAYNAME = "Default Image";

         public const string MULTISTATE_DEFAULTIMAGE_DESCRIPTION = "Default Image";

         public const string MULTISTATE_DEFAULTIMAGE_NAME_DISPLAYNAME = "Default Image Name";

         public const string MULTISTATE_DEFAULTIMAGE_NAME_DESCRIPTION = "Default Image Name";
         //----------------------------------------------------------------------
         public const string IMAGE_PICTURE_DISPLAYNAME = "Image";

         public const string IMAGE_PICTURE_DESCRIPTION = "The Image";

         public const string IMAGE_PICTURE_NAME_DISPLAYNAME = "Name";

         public const string IMAGE_PICTURE_NAME_DESCRIPTION = "Image Name";

         public const string IMAGE_PICTURE_ROTATION_DISPLAYNAME = "Rotation";

         public const string IMAGE_PICTURE_ROTATION_DESCRIPTION = "Image Rotation";

         public const string IMAGE_PICTURE_SIZE_DISPLAYNAME = "Size";

         public const string IMAGE_PICTURE_SIZE_DESCRIPTION = "Image Size";

         public const string IMAGE_PICTURE_BORDERSIZE_DISPLAYNAME = "Border Size";

         public const string IMAGE_PICTURE_BORDERSIZE_DESCRIPTION = "Image Border Size";

         public const string IMAGE_PICTURE_BORDERCOLOR_DISPLAYNAME = "Border Color";

         public const string IMAGE_PICTURE_BORDERCOLOR_DESCRIPTION = "Image Border Color";
         //----------------------------------------------------------------------
         public const string TEXT_TEXT_DISPLAYNAME = "Title";

         public const string TEXT_TEXT_DESCRIPTION = "Title";

         public const string TEXT_POSITION_DISPLAYNAME = "Position";

         public const string TEXT_POSITION_DESCRIPTION = "Title element Position";

         public const string TEXT_FONT_DISPLAYNAME = "Font";

         public const string TEXT_FONT_DESCRIPTION = "Title Font Settings";

         public const string TEXT_COLOR_DISPLAYNAME = "Color";

         public const string TEXT_COLOR_DESCRIPTION = "Title Color Settings";        

         public const string TEXT_BACKGROUNDCOLOR_DISPLAYNAME = "Background Color";

         public const string TEXT_BACKGROUNDCOLOR_DESCRIPTION = "Title Background Color Settings";

         public const string TEXT_CONTENT_DISPLAYNAME = "Content Type";

         public const string TEXT_CONTENT_DESCRIPTION = "Title Content Type information";

         public const string TEXT_CONTENT_ALIGN_DISPLAYNAME = "Content Align";

         public const string TEXT_CONTENT_ALIGN_DESCRIPTION = "Title Content align information";

         public const string TEXT_SIZE_DISPLAYNAME = "Title Area Size";

         public const string TEXT_SIZE_DESCRIPTION = "Title Size";

         public const string TEXT_DEVICE_DISPLAYNAME = "Device";

         public const string TEXT_DEVICE_DESCRIPTION = "Device Associated";

         public const string TEXT_RESOURCE_DISPLAYNAME = "Resource";

         public const string TEXT_RESOURCE_DESCRIPTION = "Resource Associated";

         public const string TEXT_TOOLTIP_DISPLAYNAME = "Tooltip";

         public const string TEXT_TOOLTIP_DESCRIPTION = "Tooltip Associated";

         public const string LINK_NAME_DISPLAYNAME = "Link";

         public const string LINK_NAME_DESCRIPTION = "Layout Page to Link";

         public const string PARAMETER_LABEL_DISPLAYNAME = "Parameter";

         public const string PARAMETER_LABEL_DESCRIPTION = "Parameter Label";

         public const string COMMAND_LABEL_DISPLAYNAME = "Command";

         public const string COMMAND_LABEL_DESCRIPTION = "Command Label";
         #endregion

        /// <summary>
        /// Helper to call a file dialog box, filter only xml files,
        /// and return the file name.
        /// </summary>
        /// <param name="path">Initial Directory.</param>
        /// <returns></returns>
         public static string OpenXmlFileNameFromFileDialog(String path)
         {
             // Stays null unless the user confirms the dialog, so null means cancelled;
             // OpenXmlDocumentFromFileDialog relies on this.
             string result = null;
             //Open File Dialog box
             OpenFileDialog openFileDialog = new OpenFileDialog();
             // A null or empty path leaves InitialDirectory at the dialog's default choice.
             if(string.IsNullOrEmpty(path) == false)
                openFileDialog.InitialDirectory = path;
             // With the dialog's default AddExtension setting, xml is appended when the typed name
             // has no extension.
             openFileDialog.DefaultExt = FILE_DEFAULT_XML_EXTENSION;
             openFileDialog.Filter = FILE_XML_FILTER;
             openFileDialog.Multiselect = false;
             // ShowDialog blocks until the dialog closes, and like other Windows Forms dialogs it
             // needs a single-threaded apartment thread such as the UI thread.
             if (openFileDialog.ShowDialog() == DialogResult.OK)
                 result = openFileDialog.FileName;

             return result;
         }
        /// <summary>
        /// Helper to call a file dialog box, filter only xml files,
        /// and return the loaded xml document.
        /// </summary>
        /// <param name="path">Initial Directory.</param>
        /// <returns></returns>
         public static XmlDocument OpenXmlDocumentFromFileDialog(string path)
         {
             // A cancelled dialog returns null here before any file is touched.
             string result = OpenXmlFileNameFromFileDialog(path);
             if (result == null)
                 return null;
             // Errors from StreamReader or Load, such as a missing file or malformed XML, are not
             // caught and reach the caller. The using block still closes the reader. The reader
             // detects the encoding from a byte order mark when one is present.
             XmlDocument doc = new XmlDocument();
             // A null resolver stops Load from fetching external DTDs or entities named in the
             // file, so only the file's own content is parsed.
             doc.XmlResolver = null;
             //Open File Dialog box
             using (StreamReader rdrFileContent = new StreamReader(result, true))
                 doc.Load(rdrFileContent);

             return doc;
         }
        /// <summary>
        /// Helper to call a save file dialog box, filter only xml files,
        /// and return the file name.
        /// </summary>
        /// <param name="path">Initial Directory.</param>
        /// <returns></returns>
         public static string SaveXmlFileNameUsingFileDialog(String path, string layoutTitle)
         {
             // Unlike the open helper, a cancelled dialog returns String.Empty rather than null,
             // so callers must test for an empty string.
             string result =  String.Empty;
             //Open File Dialog box
             SaveFileDialog saveFileDialog = new SaveFileDialog();
             if (string.IsNullOrEmpty(path) == false)
                 saveFileDialog.InitialDirectory = path;
             // The layout title is proposed as the file name only when path is non-empty, the same
             // condition used for InitialDirectory. For example, a null path with the title Plant1
             // opens with no suggested name.
             if (string.IsNullOrEmpty(path) == false)
                 saveFileDialog.FileName = layoutTitle;
             saveFileDialog.DefaultExt = FILE_DEFAULT_XML_EXTENSION;
             saveFileDialog.Filter = FILE_XML_FILTER;
             if (saveFileDialog.ShowDialog() == DialogResult.OK)
                 result = saveFileDialog.FileName;

             return result;
         }
        /// <summary>
        /// Helper for verify compliance of folder structure.
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="cleanContents">clean content</param>
         public static void VerifyFolder(string path, bool cleanContents)
         {
             // Any exception ends the method silently, including the ArgumentNullException or
             // ArgumentException that DirectoryInfo raises for a null or empty path. Callers get
             // no sign that the folder is missing or only partly emptied.
             try
             {
                 DirectoryInfo di = new DirectoryInfo(path);
                 // DirectoryInfo.Create also builds any missing parent folders.
                 if (di.Exists == false)
                     di.Create();
                 // Cleaning deletes every subfolder recursively, then every file, and keeps the
                 // folder itself. If one deletion fails, for example on a locked file, the catch
                 // ends the loop and the remaining items stay.
                 if (cleanContents)
                 {
                     foreach (var item in di.GetDirectories())
                     {
                         item.Delete(true);
                     }
                     foreach (var item in di.GetFiles())
                     {
                         item.Delete();
                     }
                 }
             }catch(Exception)
             {
                 return;
             }
         }

         #region Helper Methods
        /// <summary>
        /// Path of current execution process.
        /// </summary>
        /// <returns></returns>
         public static string GetApplicationPath()
         {
            // This is the application's base directory, not the current working directory.
            // Path.Combine accepts it with or without a trailing separator, which the PATH_ fields
            // depend on.
            return AppDomain.CurrentDomain.BaseDirectory;
         }
         //Determine if it is typeof()
         public static bool IsATypeOf<T>(this object myObject)
         {
             // Compares only the simple runtime type name, without namespace or inheritance. A
             // List<int> matches IsATypeOf<List<string>> because both are named List`1, while an
             // object of a derived class does not match its base. A null receiver throws
             // NullReferenceException from GetType.
             return (myObject.GetType().Name.Equals(typeof(T).Name));
         }

         //Determine if it is not typeof()
         public static bool IsNotATypeOf<T>(this Object myObject)
         {
             // The exact negation of IsATypeOf under the same name-only rule, so the two always
             // give opposite answers for the same object and type.
             return (myObject.GetType().Name.Equals(typeof(T).Name) == false);
         }

         /// <summary>
         /// Obtiene la descripcion desde lo definido en Description Attribute.         
         /// </summary>
         /// <param name="value">Enum</param>
         /// <returns>Description String</returns>
         private static String GetEnumFieldDescription(Enum value)
         {
             // Finds the public field named by the enum value's text and reads its own
             // DescriptionAttribute, ignoring inherited ones. The first attribute's text is
             // returned, otherwise the member name. For example, a member marked [Description("On
             // line")] yields On line, and an unmarked one yields its own name.
             FieldInfo fi = value.GetType().GetField(value.ToString());
             DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
             if (attributes != null && attributes.Length > 0) return attributes[0].Description;
             else return value.ToString();
         }

        /// <summary>
        /// Converts color to hex format.
        /// </summary>
        /// <param name="color">Color color.</param>
        /// <returns>
        /// Color in hex format, in the form #RRGGBB.
        /// </returns>
         public static string ConvertColorToHexFormat(Color color)
         {
             // Only Color.Transparent short-circuits, to the word Transparent, which
             // ColorTranslator.FromHtml reads back as a named color. Every other color loses its
             // alpha; for example, ARGB(128, 255, 0, 128) gives #FF0080.
             if (color.Name == TRANSPARENT)
                 return TRANSPARENT;

             return string.Format("#{0}{1}{2}",
                 color.R.ToString("X2"),
                 color.G.ToString("X2"),
                 color.B.ToString("X2"));
         }

        /// <summary>
        /// Converts color to RGB format.
        /// </summary>
        /// <param name="color">Color color.</param>
        /// <returns>string Color in RGB format</returns>
         public static string ConvertColorToRGBFormat(Color color)
         {
             // Components are written in decimal with no separator; for example, R 12, G 3, B 45
             // gives RGB(12345).
             return String.Format("RGB({0}{1}{2})",
                 color.R,
                 color.G,
                 color.B);
         }
        /// <summary>
        /// Converts color to ARGB format.
        /// </summary>
        /// <param name="color">Color color</param>
        /// <returns>string Color is ARGB format</returns>
         public static string ConvertColorToARGBFormat(Color color)
         {
             // Same layout with alpha first; for example, opaque red (A 255, R 255, G 0, B 0)
             // gives ARGB(25525500).
             return string.Format("ARGB({0}{1}{2}{3})",
                 color.A,
                 color.R,
                 color.G,
                 color.B);
         }

        /// <summary>
        /// Converts the color to HTML color, in the format 
        /// #RRGGBB or a string like Red, Green or Blue.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns></returns>
         public static string ConvertColorToHtmlColor(Color color)
         {
             // ColorTranslator.ToHtml gives a color name for named colors and #RRGGBB otherwise,
             // and does not keep alpha.
             return ColorTranslator.ToHtml(color);
         }
        /// <summary>
        /// Converts the HTML format of the color to Color.
        /// </summary>
        /// <param name="htmlColor">Color in HTML format</param>
        /// <returns></returns>
         public static Color ConvertColorFromHtmlColor(string htmlColor)
         {
             // FromHtml accepts #RRGGBB, #RGB and color names, so text from
             // ConvertColorToHexFormat or ConvertColorToHtmlColor can be read back. An empty
             // string yields Color.Empty, and unparsable text raises an exception to the caller.
             return ColorTranslator.FromHtml(htmlColor);
         }
        /// <summary>
        /// Get Transparent Color (When Device<Colors> are not supported)
        /// </summary>
        /// <param name="colorValue"></param>
        /// <returns></returns>
         public static Color GetTransparentColorWhenNotSupported(Color colorValue)
         {
             try
             {
                 // Only a color whose Name is Transparent is changed: alpha is forced to 255 and
                 // R, G and B are kept. Color.Transparent is stored as white with alpha 0, so it
                 // becomes opaque white (255, 255, 255, 255). Any other color is returned as
                 // given, alpha included.
                 if (colorValue.Name == TRANSPARENT)
                     return Color.FromArgb(255,
                     (int)colorValue.R,
                     (int)colorValue.G,
                     (int)colorValue.B);
                 return colorValue;
             }
             catch (Exception)
             {
                 // The fallback returns the same opaque color built from the input's RGB parts.
                 return Color.FromArgb(255,
                     (int)colorValue.R,
                     (int)colorValue.G,
                     (int)colorValue.B);
             }
         }
        /// <summary>
        /// Convert Image to bytes Array that can be serialized into a string.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
         public static string SerializeImageToBase64(Image image)
         {
             // TypeDescriptor supplies the ImageConverter for Image, and its conversion to byte[]
             // writes the image as encoded image bytes. Base64 makes those bytes storable as XML
             // text, and DeserializeImageFromBase64 reverses the process.
             System.ComponentModel.TypeConverter converter = TypeDescriptor.GetConverter(typeof(Image));
             byte[] imagenBytes = (byte[])converter.ConvertTo(image, typeof(byte[]));
             return Convert.ToBase64String(imagenBytes);
         }
        /// <summary>
        /// Convert a specific string serialized to Image that can be Serialized.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
         public static Image DeserializeImageFromBase64(string value)
         {
             // Invalid Base64 text raises FormatException, and bytes that are not an image make
             // the Bitmap constructor raise ArgumentException.
             byte[] imageBytes = Convert.FromBase64String(value);
             // The stream is left open because GDI+ needs the stream behind a Bitmap to stay open
             // for the Bitmap's lifetime.
             MemoryStream memoryStream = new MemoryStream(imageBytes);
             return new Bitmap(memoryStream);
         }
        /// <summary>
        /// Convert a specific byte[] serialized to Image that can be Serialized.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
         public static Image DeserializeImageFromBytes(byte[] bytes)
         {
             // This is the byte-array counterpart of SerializeImageToBytes, and the stream is kept
             // open for the same reason as in the Base64 path.
             MemoryStream memoryStream = new MemoryStream(bytes);
             return new Bitmap(memoryStream);
         }
        /// <summary>
        /// Serialize a specific Image to a byte[] that can be Serialized.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
         public static byte[] SerializeImageToBytes(Image image)
         {
             // Uses the same converter as SerializeImageToBase64 but returns the raw bytes, for
             // callers that store binary data instead of text.
             System.ComponentModel.TypeConverter converter = TypeDescriptor.GetConverter(typeof(Image));
             return (byte[])converter.ConvertTo(image, typeof(byte[]));
         }
        #endregion
    }
}
