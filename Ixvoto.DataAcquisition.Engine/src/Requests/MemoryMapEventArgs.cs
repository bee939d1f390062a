/*
 * Carries a memory map and a flag saying whether errors occurred, as event data; both are set once
 * in the constructor and then only read through the properties.
 */
using System;
using System.Xml.Serialization;

using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    public class MemoryMapEventArgs : EventArgs
    {
        private MemoryMap memoryMap;
        private bool hasErrors;

        /// <summary>
        /// Stores the given map as passed, without checking it for null.
        /// </summary>
        public MemoryMapEventArgs(MemoryMap memoryMap, bool hasErrors)
        {
            this.memoryMap = memoryMap;
            this.hasErrors = hasErrors;
        }

        public MemoryMap MemoryMap
        {
            get { return memoryMap; }
        }

        public bool HasErrors
        {
            get { return hasErrors; }
        }
    }
}
