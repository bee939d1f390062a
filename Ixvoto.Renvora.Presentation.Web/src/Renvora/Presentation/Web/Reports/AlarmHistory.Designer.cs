namespace Ixvoto.Renvora.Presentation.Web.Reports {
    
    /// <summary>
    /// The Designer class for the Crystal Report.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAlarmHistory : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedAlarmHistory() {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// This method gets called by the CrystalDecisions.Web and CrystalDecisions.Windows assemblies and is not intended to be used directly.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            AlarmHistory rpt = new AlarmHistory();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// This method gets called by the CrystalDecisions.Web and CrystalDecisions.Windows assemblies and is not intended to be used directly.
        /// Provides the custom string used to cache the report
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            // The default cache key is produced by the RequestContext class.
            // This method can be replaced to provide an alternate cache key.
            // Be sure that the implementated GetCustomizedCacheKey honors the ReportSourceType value in the request.

            return key;
        }
    }
    
    /// <summary>
    /// Represents the strongly typed report resource for the Crystal Report.
    /// </summary>
    public class AlarmHistory : CrystalDecisions.CrystalReports.Engine.ReportClass {
        /// <summary>
        /// Initializes a new instance of the report.
        /// </summary>
        public AlarmHistory() {
        }
        
        /// <summary>
        /// Gets the filename of the report.
        /// </summary>
        public override string ResourceName {
            get {
                return "AlarmHistory.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Gets the definition of the report section SECTION1.
        /// This property is intended for use by the CrystalDecisions.Windows.Forms.CrystalReportViewer control.
        /// Other programmatic interaction with the report sections should be performed via the CrystalDecisions.CrystalReports.Engine.ReportObjects and
        /// CrystalDecisions.CrystalReports.Engine.Sections members.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Gets the definition of the report section SECTION2.
        /// This property is intended for use by the CrystalDecisions.Windows.Forms.CrystalReportViewer control.
        /// Other programmatic interaction with the report sections should be performed via the CrystalDecisions.CrystalReports.Engine.ReportObjects and
        /// CrystalDecisions.CrystalReports.Engine.Sections members.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Gets the definition of the report section GROUPHEADERSECTION2.
        /// This property is intended for use by the CrystalDecisions.Windows.Forms.CrystalReportViewer control.
        /// Other programmatic interaction with the report sections should be performed via the CrystalDecisions.CrystalReports.Engine.ReportObjects and
        /// CrystalDecisions.CrystalReports.Engine.Sections members.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Gets the definition of the report section SECTION3.
        /// This property is intended for use by the CrystalDecisions.Windows.Forms.CrystalReportViewer control.
        /// Other programmatic interaction with the report sections should be performed via the CrystalDecisions.CrystalReports.Engine.ReportObjects and
        /// CrystalDecisions.CrystalReports.Engine.Sections members.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Gets the definition of the report section GROUPFOOTERSECTION2.
        /// This property is intended for use by the CrystalDecisions.Windows.Forms.CrystalReportViewer control.
        /// Other programmatic interaction with the report sections should be performed via the CrystalDecisions.CrystalReports.Engine.ReportObjects and
        /// CrystalDecisions.CrystalReports.Engine.Sections members.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Gets the definition of the report section SECTION4.
        /// This property is intended for use by the CrystalDecisions.Windows.Forms.CrystalReportViewer control.
        /// Other programmatic interaction with the report sections should be performed via the CrystalDecisions.CrystalReports.Engine.ReportObjects and
        /// CrystalDecisions.CrystalReports.Engine.Sections members.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Gets the definition of the report section SECTION5.
        /// This property is intended for use by the CrystalDecisions.Windows.Forms.CrystalReportViewer control.
        /// Other programmatic interaction with the report sections should be performed via the CrystalDecisions.CrystalReports.Engine.ReportObjects and
        /// CrystalDecisions.CrystalReports.Engine.Sections members.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Gets the report parameter definition for the 'PLANT_NAME' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PLANT_NAME {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'USER_GROUP' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_USER_GROUP {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'TIME_INTERVAL' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TIME_INTERVAL {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'REPORT_TITLE' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_REPORT_TITLE {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_PLANT' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_PLANT {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_USERGROUP' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_USERGROUP {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_TIME_INTERVAL' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_TIME_INTERVAL {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_COLUMN_1' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_COLUMN_1 {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_COLUMN_2' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_COLUMN_2 {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_COLUMN_3' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_COLUMN_3 {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_COLUMN_4' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_COLUMN_4 {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_COLUMN_5' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_COLUMN_5 {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        /// <summary>
        /// Gets the report parameter definition for the 'LABEL_COLUMN_6' parameter.
        /// This property is intended for use by the ReportViewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LABEL_COLUMN_6 {
            get {
                return this.DataDefinition.ParameterFields[12];
            }
        }
    }
}
