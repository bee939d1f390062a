/*
 * Creates one RenvoraPlantFactory when constructed and exposes it. Close and Dispose both dispose
 * that factory.
 */
using System;

namespace Ixvoto.Renvora.Service.Core
{
    public class ServiceCore : IDisposable
    {
        public RenvoraPlantFactory RenvoraPlant { get { return _renvoraPlantFactory; } }

        private RenvoraPlantFactory _renvoraPlantFactory = null;

        public ServiceCore()
        {
            _renvoraPlantFactory = new RenvoraPlantFactory();
        }

        public void Close()
        {
            _renvoraPlantFactory.Dispose();
        }

        #region IDisposable Members

        public void Dispose()
        {
            _renvoraPlantFactory.Dispose();
        }

        #endregion
    }
}
