namespace Ixvoto.Presentation.Web.Settings
{
    using System.Collections.Generic;
    using Ixvoto.BusinessObjects;

    /// <summary>
    /// Holds an alarm class action prepared to be rendered in the alarm classes table
    /// </summary>
    public class AlarmActionForPageRender
    {
        public string Description;
        public List<IReceiver> ReceiversCollection;
        public List<IAlarmClassDigitalOutput> DigitalOutputsCollection;
        public IRouteType SingleRouteType;
        public ActionTypeRenderMode RenderMode;

        public AlarmActionForPageRender()
        {
            // The lists are created up front so the render code can read Count without checking
            // for null.
            this.ReceiversCollection = new List<IReceiver>();
            this.DigitalOutputsCollection = new List<IAlarmClassDigitalOutput>();
        }
    }
}
