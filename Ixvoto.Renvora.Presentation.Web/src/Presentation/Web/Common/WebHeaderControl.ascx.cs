using System;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Trace;
using System.Data; 

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Represents a Web Header Control that displays the plant status (data acquisition and alarms)
    /// </summary>
    public class WebHeaderControl : WebUserControl
    {
        /// <summary>
        /// Read once per control instance when the control is constructed. A missing setting
        /// converts to 0, while a non-numeric value throws while the control is being created.
        /// </summary>
        private int CheckAcquisitionTimeSpan = Convert.ToInt32(ConfigurationManager.AppSettings["CheckAcquisitionTimeSpan"]);

        protected string dataAcquisitionImageUrl;
        protected string plantAlarmImageUrl;
        protected DataTable PlantInfo;
        
        /// <summary>
        /// Loads the plant info.
        /// </summary>
        protected void LoadPlantInfo()
        {
            RenvoraDb renvoraDb = new RenvoraDb();

            try
            {
                Exception resultFromTheReading = null;

                PlantInfoDTO plantInfoDto = renvoraDb.GetPlantInfo(new PlantInfoFilterDTO());

                // verify if there was an error in the business service               
                resultFromTheReading = plantInfoDto.PlantInfoBusinessException;
                if (resultFromTheReading != null)
                {
                    this.WebHelper.RedirectToErrorPage(resultFromTheReading);
                }
                else
                {
                    PlantInfo = plantInfoDto.PlantInfoPlantData;
                }
            }
            catch (Exception exception)
            {
                Exception resultFromTheReading = exception;
                WebHelper.RedirectToErrorPage(resultFromTheReading);
            }
        }

        /// <summary>
        /// Checks the status of the Supervisor, DataAcquisition and Scheduler services.
        /// </summary>
        protected void CheckStatus()
        {
            const string methodName = "WebHeaderControl - CheckStatus()";
            Tracer.Entering(this,  methodName);

            // obtain the current status of all services
            ServiceStatus supervisorStatus = SupervisorManager.Instance.GetServiceStatus();
            DataAcquisitionStatus dataAcquisitionStatus = Ixvoto.Business.SupervisorManager.Instance.GetDataAcquisitionStatus();
            AlarmsStatus alarmStatus = SupervisorManager.Instance.GetAlarmsStatus();
            SchedulerStatus schedulerStatus = ((ISchedulerManager4Service)SchedulerManager.Instance).GetSchedulerStatus();

            // update service status
            SupervisorStatus.Update(supervisorStatus, dataAcquisitionStatus, alarmStatus, schedulerStatus);

            SetLabels();
            SetImages();

            // if the Data Acquisition service is enabled, start the chart cache timer
            if (SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.Enabled)
            {
                try
                {
                    DataAcquisitionManager.Instance.StartStopTimerChartCachedValues(true);
                }
                catch (Exception exception)
                {
                    ApplicationException apex = new ApplicationException(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 1059)); 
                    // The trace is labelled "Page_Load", not this method's name.
                    Tracer.Trace(TraceLevel.Error, this, "Page_Load", exception);

                    this.WebHelper.RedirectToErrorPage(apex);
                }
            }

            Tracer.Exiting(this, methodName);
        }

        /// <summary>
        /// Sets the labels.
        /// </summary>
        protected override void SetLabels()
        {
        }

        /// <summary>
        /// Sets the images.
        /// </summary>
        protected override void SetImages()
        {
            dataAcquisitionImageUrl = SupervisorStatus.DataAcquisitionStatusWebImagePath;
            plantAlarmImageUrl = SupervisorStatus.AlarmStatusWebImagePath;
        }
    }
}
