/*
 * Builds the starting set of latest values for resources, keyed by logical resource id. Select
 * takes a target count and a cache dictionary from the filter and opens a reader over a fixed
 * query on the acquired-data connection. Process reads rows into that same dictionary until it
 * holds the target count or the rows run out. The dictionary object comes from the filter, so
 * entries added here also appear in the caller's cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.ApplicationBlocks.Data;
using Ixvoto.Trace;
using Ixvoto.BusinessObjects;



namespace Ixvoto.Renvora.Persistence
{
    public class DataAlarmStatus : DataAccessObject<AlarmStatusDTO, AlarmStatusFilterDTO>
    { 
        private Dictionary<int, CdmValue> _cdmValues = new Dictionary<int, CdmValue>();
        private AlarmStatusDTO _alarmStatusDTO = new AlarmStatusDTO();
        private AlarmStatusFilterDTO _asFilterDTO = new AlarmStatusFilterDTO();
        /// <summary>
        /// Taken from the filter's TimeSpan value and used as the entry count at which Process
        /// stops reading.
        /// </summary>
        private int _numberOfNetResources;

        protected override void Select(AlarmStatusFilterDTO paramObject)
        {
            _asFilterDTO = paramObject;
            _numberOfNetResources = _asFilterDTO.TimeSpan;
            _cdmValues = _asFilterDTO.ResourcesCache;

            Tracer.Trace(TraceLevel.Verbose, this, string.Format("DataAlarmStatus: Select() - _numberOfNetResources={0} ", _numberOfNetResources));
            Tracer.Trace(TraceLevel.Verbose, this, "DataAlarmStatus: Select() - Executing query" + DatabaseConstants.RealTimeAlarmInit);

            // The reader stays open for Process to consume; Disconnect closes it.
            _dataReader = SqlHelper.ExecuteReader(_connectionAcquire, CommandType.Text,DatabaseConstants.RealTimeAlarmInit);
            
            Tracer.Trace(TraceLevel.Verbose, this, "DataAlarmStatus: Select() - _dataReader.HasRows.ToString()" + _dataReader.HasRows);
          
        }

        protected override AlarmStatusDTO Process()
        {

            // Only the first row seen for each LogResID is kept, so the query's row order decides
            // which value wins.
            while (_dataReader.Read())
            {
                DateTime timestamp = _dataReader.GetDateTime(_dataReader.GetOrdinal("Timestamp"));
                int logResID = _dataReader.GetInt32(_dataReader.GetOrdinal("LogResID"));
                double value = _dataReader.GetDouble(_dataReader.GetOrdinal("Value"));
                CdmValue cdmValue = new CdmValue(timestamp, logResID, value);
                if (!_cdmValues.ContainsKey(logResID))
                    _cdmValues.Add(logResID, cdmValue);

                // Entries already in the cache count toward the target. For example, with a target
                // of 3, an empty cache and rows for ids 5, 5, 8, 9, reading stops after id 9. The
                // test checks for equality, so a cache that already holds more entries than the
                // target makes the loop read to the end.
                if (_cdmValues.Count == _numberOfNetResources )
                {
                    break;
                }
            }
            Tracer.Trace(TraceLevel.Verbose, this, string.Format("DataAlarmStatus: Process() - Initialized {0} resources on {1}", _cdmValues.Count, _numberOfNetResources));
            _alarmStatusDTO.AlarmStatusResources = _cdmValues;
            
            return _alarmStatusDTO;
        }

        protected override bool Update(AlarmStatusFilterDTO paramObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }


    }
}
