using System;
using System.Collections.Generic;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// The logical (virtual) instrument of a device, with its logical resources.
    /// </summary>
    [Serializable]
    public class LogicalDevice4Service
    {
        private List<LogicalResource4Service> _resources = new List<LogicalResource4Service>();

        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsOnLine { get; set; }
        public bool StandByFlag { get; set; }
        public List<LogicalResource4Service> Resources { get { return _resources; } set { _resources = value; } }
    }
}
