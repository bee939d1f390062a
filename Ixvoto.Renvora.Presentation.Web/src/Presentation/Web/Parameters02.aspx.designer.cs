  namespace Ixvoto.Presentation.Web
  {
    public partial class ParameterList
    {
      protected ToolBar ToolBar1;
      protected System.Web.UI.WebControls.Label currSelection;
      protected System.Web.UI.WebControls.Label lblDeviceAdd;
      protected System.Web.UI.WebControls.Label lblDeviceAddressValue;
      protected System.Web.UI.WebControls.Label lblDeviceModel;
      protected System.Web.UI.WebControls.Label lblDeviceModelValue;
      protected System.Web.UI.WebControls.Label lblDeviceName;
      protected System.Web.UI.WebControls.Label lblDeviceNameValue;
      protected System.Web.UI.WebControls.Label lblNetwork;
      protected System.Web.UI.WebControls.CheckBox cbkEnableNtw;
      protected System.Web.UI.WebControls.Label lblEnable;
      protected System.Web.UI.WebControls.Label lblLegend;
      protected System.Web.UI.WebControls.Label lblReadWrite;
      protected System.Web.UI.WebControls.Label lblReadOnly;
      protected System.Web.UI.WebControls.Panel ewcmPanel;
      protected System.Web.UI.WebControls.Label lblCrcEwcm;
      protected System.Web.UI.WebControls.RadioButton radioCelsius;
      protected System.Web.UI.WebControls.RadioButton radioFar;
      protected System.Web.UI.WebControls.RadioButton radioBar;
      protected System.Web.UI.WebControls.RadioButton radioPsi;
      protected System.Web.UI.WebControls.CheckBox cbkDisableAutoConversionRelatedParams;
      protected System.Web.UI.WebControls.Label lblDisableAutoConversionRelatedParams;
      protected System.Web.UI.WebControls.Label lblStartAcquisitionToEnableFuncionality;
      protected System.Web.UI.WebControls.Panel uplPanel;
      protected System.Web.UI.WebControls.Label lblUploadTitle;
      protected System.Web.UI.WebControls.FileUpload FileUpload1;
      protected System.Web.UI.WebControls.Button btnUpload;
      protected System.Web.UI.WebControls.Label lblUploadError;
      protected System.Web.UI.WebControls.GridView grdParameters;
      protected Ixvoto.Presentation.Web.UC.PageTitle PageTitle1;
    }
  }
