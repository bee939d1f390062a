/*
 * Loads the context values recorded for a begin alarm and an end alarm and reshapes them into a
 * table with two rows. Select runs one parameterised query for both alarm ids on the acquired-data
 * connection and stores the result in a DataSet. Process splits that result by alarm id and turns
 * each alarm's name/value rows into columns. It then stores both the reshaped table and the
 * untouched result in the DTO. Update is not supported.
 */
using System;
using Ixvoto.Renvora.Common;
using System.Data;
using Microsoft.ApplicationBlocks.Data;
using Ixvoto.Trace;
using System.Data.SqlClient;

namespace Ixvoto.Renvora.Persistence
{
    public class DataAlarmContext : DataAccessObject<AlarmContextDTO, AlarmContextFilterDTO>
    {
        /// <summary>
        /// Created once per object and refilled by each Process, so successive runs return the same
        /// DTO instance.
        /// </summary>
        private AlarmContextDTO _alarmContextDTO = new AlarmContextDTO();

        private AlarmContextFilterDTO _aCFilterDTO = new AlarmContextFilterDTO();
        private string _sqlSelect;
        private DataSet _dataSet;
        private DataTable _dataTable;
        private DataTable _beginAlarmTable;
        private DataTable _endAlarmTable;
        private const string AUXILIARY_COLUMN_NAME = " ";
        protected override void Select(AlarmContextFilterDTO paramObject)
        {
            _aCFilterDTO = paramObject;

            _sqlSelect = DatabaseConstants.AlarmContext;
            Tracer.Trace(TraceLevel.Verbose, this, "Select() - Executing query" + _sqlSelect);

            SqlParameter[] sqlParameter= new SqlParameter[2] ;
            sqlParameter[0] = new SqlParameter("@ID_FLASH_ALARM_BEGIN", _aCFilterDTO.BeginAlarmId);
            sqlParameter[1] = new SqlParameter("@ID_FLASH_ALARM_END", _aCFilterDTO.EndAlarmId);

            // The result holds rows for both alarms together; Process separates them by
            // Id_FlashAlarm.
            _dataSet = SqlHelper.ExecuteDataset(_connectionAcquire, CommandType.Text, _sqlSelect, sqlParameter);
        }

        protected override AlarmContextDTO Process()
        {
            #region data tables convertion
            _dataTable = _dataSet.Tables[0];
            // The two copies give each alarm its own DefaultView to filter.
            _beginAlarmTable = _dataTable.Copy();
            _endAlarmTable = _dataTable.Copy();
            DataView dataViewBeginAlarm = _beginAlarmTable.DefaultView;
            DataView dataViewEndAlarm = _endAlarmTable.DefaultView;

            // The filters are built as text from the ids; for example, an id of 42 gives
            // "Id_FlashAlarm = 42".
            dataViewBeginAlarm.RowFilter = "Id_FlashAlarm" + " = " + _aCFilterDTO.BeginAlarmId;
            dataViewEndAlarm.RowFilter = "Id_FlashAlarm" + " = " + _aCFilterDTO.EndAlarmId;
         
            DataTable tableAltered = new DataTable();
            DataRow beginAlarmRow = tableAltered.NewRow();

            DataTable beginAlarmDataTable = dataViewBeginAlarm.ToTable();
            // The first column is named with a single space and is left empty by this code.
            tableAltered.Columns.Add(new DataColumn(AUXILIARY_COLUMN_NAME,typeof(string)));

            // Each begin-alarm row becomes a column. For example, rows (A, 1) and (B, 2) give
            // columns " ", A and B, and a first row holding "1" and "2". Names must be unique
            // here, because adding a second column with the same name throws.
            foreach (DataRow row in beginAlarmDataTable.Rows)
            {
                string colName = Convert.ToString(row["VirtResName"]);
                tableAltered.Columns.Add(new DataColumn(colName,typeof(string)));
                beginAlarmRow[colName] = row["Value"].ToString();
            }
            tableAltered.Rows.Add(beginAlarmRow);
            
            DataTable endAlarmDataTable = dataViewEndAlarm.ToTable();
            DataRow endAlarmRow = tableAltered.NewRow();

            foreach (DataRow row in endAlarmDataTable.Rows)
            {
                string colName = Convert.ToString(row["VirtResName"]);
                // End values are placed by column name, so they fill only the columns created from
                // the begin rows. For example, (A, 5) and (B, 7) give a second row holding "5" and
                // "7", while a name the begin alarm lacked has no column.
                endAlarmRow[colName] = row["Value"].ToString();
            }
            tableAltered.Rows.Add(endAlarmRow);

            _alarmContextDTO.AlarmContextData = tableAltered;
            #endregion //data tables convertion

            _alarmContextDTO.RawContextData = _dataTable;
            if (_dataSet != null)
            {
                // Disposing the DataSet does not clear its tables, so RawContextData still holds
                // the query result.
                _dataSet.Dispose();
            }
            return _alarmContextDTO;
        }

        protected override bool Update(AlarmContextFilterDTO paramObject)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
