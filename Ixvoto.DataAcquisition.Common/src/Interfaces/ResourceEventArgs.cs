/*
 * Event data wrapping one resource; the constructor goes through the public setter, and subclasses
 * can also write the protected field directly.
 */
using System;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    public class ResourceEventArgs : EventArgs
    {
        protected IDaResource _resource;
        
        public ResourceEventArgs(IDaResource resource)
        {
            Resource = resource;
        }

        public IDaResource Resource
        {
            get { return _resource; }
            set { _resource = value; }
        }
    }
}
