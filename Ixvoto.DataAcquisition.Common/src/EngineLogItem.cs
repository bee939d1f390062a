/*
 * Pairs a log class with description strings; the list is stored exactly as passed, so later
 * changes the caller makes to it show through Descriptions.
 */
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common
{
    public class EngineLogItem
    {
        private List<string> _descriptions;
        private EngineLogClass _logClass;

        public EngineLogItem(EngineLogClass logClass, List<string> descriptions)
        {
            _logClass = logClass;
            _descriptions = descriptions;
        }

        public List<string> Descriptions { get { return _descriptions; } }
        public EngineLogClass LogClass { get { return _logClass; } }
    }
}
