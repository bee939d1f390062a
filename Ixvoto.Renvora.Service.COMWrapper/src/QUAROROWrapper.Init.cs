namespace Ixvoto.Renvora.Service.COMWrapper
{
    using System;
    using System.Reflection;
    using Ixvoto.Trace;

    using TraceLevel = Ixvoto.Trace.TraceLevel;

    /// <summary>
    /// Creation and release of the QUARORO routing objects: the control object sends the messages,
    /// the configuration object detects the devices and holds their settings, the init object
    /// starts and stops the fax, SMS and e-mail services.
    /// </summary>
    public partial class QUAROROWrapper
    {
        private void Init(ServiceContainer serviceContainer)
        {
            Tracer.Entering(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);

            _serviceContainer = serviceContainer;

            _controlQuaroroClass = new DorveDex.QuaroroControlClass();
            _cfgQuaroroClass = new DorveDex.ConfigClass();
            _initQuaroroClass = new DorveDex.InitClass();

            _cfgQuaroroClass.add_EvAutodetectCompleted(this.cfg_EvAutodetectCompleted);
            _controlQuaroroClass.add_RoutingOperationCompleted(this.controlQuaroroClass_RoutingOperationCompleted);

            Tracer.Exiting(typeof(QUAROROWrapper), MethodInfo.GetCurrentMethod().Name);
        }

        public void Dispose()
        {
            try
            {
                if (_cfgQuaroroClass != null)
                {
                    _cfgQuaroroClass.remove_EvAutodetectCompleted(this.cfg_EvAutodetectCompleted);
                }
                if (_controlQuaroroClass != null)
                {
                    _controlQuaroroClass.remove_RoutingOperationCompleted(this.controlQuaroroClass_RoutingOperationCompleted);
                }
            }
            catch (Exception ex)
            {
                Tracer.Trace(TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, ex);
            }

            _controlQuaroroClass = null;
            _cfgQuaroroClass = null;
            _initQuaroroClass = null;
            _quaroroWrapper = null;
        }
    }
}
