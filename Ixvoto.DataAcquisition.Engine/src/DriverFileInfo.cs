/*
 * Holds what is known about a driver file at a path. The constructor starts it as not a driver and
 * not in use, with no id and no network protocol. Models starts as an empty, non-null list.
 */
using System;
using System.Collections.Generic;

using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine
{
    public class DriverFileInfo : IDriverFileInfo
    {
        public DriverFileInfo(string path)
        {
            this.Path = path;
            this.Id = null;
            this.NetworkProtocol = null;
            this.IsItADriver = false;
            this.IsItInUse = false;
            this.Models = new List<string>();
        }

        public string Path { get; set; }

        public List<string> Models { get; set; }

        public Guid? Id { get; set; }

        public NetworkProtocol? NetworkProtocol { get; set; }

        public bool IsItADriver { get; set; }

        public bool IsItInUse { get; set; }
    }
}
