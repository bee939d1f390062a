using System.ServiceProcess;

namespace Ixvoto.Renvora.Service.LifeTest
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
				{ 
					new LifeTestService() 
				};
            // Blocks until the service stops; must be launched by the Windows service manager.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
