/*
 * Loads chart profiles, with their resources and axes, from the database and saves one profile
 * back inside a transaction. Select runs the queries and keeps the results in two DataSets held in
 * fields. Process then walks those rows: consecutive rows with the same filter id become one
 * ProfileDTO with chart settings and resources, and axis rows are attached to the profiles that
 * were loaded. Update writes the configuration row first, because a new profile gets its id there,
 * and then brings that profile's resource and axis rows in line with its lists. Each save step
 * loads a whole table, edits the rows in memory and passes the table with insert, delete and
 * update commands to UpdateDataTableToDB; any failure rolls back and is rethrown as DAOException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.Drawing;

using Ixvoto.Trace;

using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Select must run before Process on the same instance, because Process reads the three fields
    /// that Select fills. Update does not use those fields. It takes everything it needs from its
    /// parameter and from queries run inside its own transaction.
    /// </summary>
    public class DataProfileList : DataAccessObject<ProfileListDTO, object>
    {
        /// <summary>
        /// Result of the ResourcesFilters query. In Process, each row carries the columns of its
        /// profile plus an optional resource.
        /// </summary>
        DataSet _dsProfile;
        /// <summary>
        /// Every graph axis row, not narrowed to the selected profiles. Process drops axes whose
        /// IDGraphCfg matches no loaded profile.
        /// </summary>
        DataSet _dsAxes;
        /// <summary>
        /// Kept from Select so that Process can pass AddNullProfile on to the result.
        /// </summary>
        ProfileFilterDTO _filter;

        #region Methods

        protected override void Select(object paramObject)
        {
            // The parameter must be a ProfileFilterDTO, or this cast throws InvalidCastException.
            _filter = (ProfileFilterDTO)paramObject;
            string SQL;
            SQL = DatabaseConstants.ResourcesFilters;
            // Real-time mode limits the profiles to the newest network configuration. The unboxing
            // cast needs the scalar to come back as a boxed int, so a null or DBNull result throws
            // here.
            if (_filter.IsRealTime)
            {
                int lastNetId = (int)SqlHelper.ExecuteScalar(_connectionConfig, CommandType.Text, DatabaseConstants.RenvoraLastNetConfigId);
                // The clause is appended with AND, so the base query text must already end inside
                // a WHERE clause. When lastNetId is 12, the text ends in " AND IDNetConfig = 12".
                SQL += " AND " + "IDNetConfig" + " = " + lastNetId;
            }
            _dsProfile = SqlHelper.ExecuteDataset(_connectionConfig, CommandType.Text, SQL);
            _dsAxes = SqlHelper.ExecuteDataset(_connectionConfig, CommandType.Text, DatabaseConstants.GraphAxesSelect);            
        }

        /// <summary>
        /// Builds the result in two passes over the datasets that Select left in the fields.
        /// Profile rows come first and axis rows second, because an axis can only be attached to a
        /// profile that is already in the list.
        /// </summary>
        protected override ProfileListDTO Process()
        {
            ProfileListDTO profileListDTO = new ProfileListDTO(_filter.AddNullProfile);

            // -1 means no profile has been started yet. The first row's FilterID differs from it,
            // so the first row always opens a profile.
            short intLastFilterId = -1;
            ProfileDTO profileDTO = null;

            DataTable dtProfile = _dsProfile.Tables[0];

            foreach (DataRow row in dtProfile.Rows)
            {
                // Check LastFilter
                short intFilterId = Convert.ToInt16(row["FilterID"]);
                // Rows must arrive grouped by FilterID, because a new ProfileDTO starts whenever
                // the id differs from the previous row's id. FilterIDs 3, 3, 5 give two profiles,
                // while 3, 5, 3 would give three, two of them with id 3.
                if (intLastFilterId != intFilterId)
                {
                    profileDTO = new ProfileDTO();
                    profileDTO.Id = intFilterId;
                    profileDTO.IDNetConfig = Convert.ToInt16(row["IDNetConfig"]);
                    profileDTO.Name = (string)row["Name"];
                    profileDTO.TypePeriod = (PeriodType)Convert.ToInt16(row["TypePeriod"]);
                    profileDTO.StartPeriod = (DateTime)row["StartPeriod"];
                    profileDTO.EndPeriod = (DateTime)row["EndPeriod"];
                    profileDTO.IdxTableData = (HistoricalDataType)Convert.ToInt16(row["IdxTableData"]);
                    
                    intLastFilterId = intFilterId;
                    profileListDTO.ProfilesList.Add(profileDTO);

                    // Chart settings are read only from the first row of each group. Later rows of
                    // the same profile add nothing but resources.
                    ProfileChartSettingsDTO profileChartSettingsDTO = new ProfileChartSettingsDTO();
                    // Any non-zero value reads as true: 0 gives false, and 1 or 2 give true.
                    profileChartSettingsDTO.ViewMarker = (Convert.ToInt16(row["ViewMarker"]) == 0) ? false : true;
                    profileChartSettingsDTO.Header = (string)row["Header"];
                    profileChartSettingsDTO.ColorSection = ColorList.ConvertInt32toColor(row["ColorSection"]);
                    profileChartSettingsDTO.ColorBack = ColorList.ConvertInt32toColor(row["ColorBack"]);
                    profileChartSettingsDTO.ColorGridMain = ColorList.ConvertInt32toColor(row["ColorGridMain"]);
                    profileChartSettingsDTO.NumSeparatorXMain = Convert.ToInt16(row["NumSeparatorXMain"]);
                    profileChartSettingsDTO.NumSeparatorYMain = Convert.ToInt16(row["NumSeparatorYMain"]);
                    profileChartSettingsDTO.MainGridWidth = Convert.ToInt16(row["MainGridWidth"]);
                    profileChartSettingsDTO.ColorGridSec = ColorList.ConvertInt32toColor(row["ColorGridSec"]);
                    profileChartSettingsDTO.NumSeparatorXSec = Convert.ToInt16(row["NumSeparatorXSec"]);
                    profileChartSettingsDTO.NumSeparatorYSec = Convert.ToInt16(row["NumSeparatorYSec"]);
                    profileChartSettingsDTO.SecGridWidth = Convert.ToInt16(row["SecGridWidth"]);
                    profileChartSettingsDTO.ViewSecGrid = (Convert.ToInt16(row["ViewSecGrid"]) == 0) ? false : true;
                    // A direct unboxing cast, so the column must hold an int. Other numeric types
                    // or DBNull throw.
                    profileChartSettingsDTO.IDDigitalRes = (int)row["IDDigitalRes"];

                    profileDTO.ChartSettings = profileChartSettingsDTO;
                }

                // Add ProfileResourceDTO
                if (row["ResourceID"] != null &&
                    row["ResourceID"].ToString() != string.Empty)
                {
                    // A DBNull ResourceID turns into an empty string, so a profile with no
                    // resources still appears, just with nothing added for that row. profileDTO is
                    // the profile opened by this row or by an earlier row of the same group.
                    ProfileResourceDTO pResDTO = new ProfileResourceDTO();
                    pResDTO.IDResource = (int)row["ResourceID"];
                    pResDTO.IDColor = ColorList.ConvertInt32toColor(row["ResourceColor"]);
                    profileDTO.Resources.Add(pResDTO);
                }
            }

            // This first collection is only a placeholder. It is replaced before the first axis is
            // stored, because intLastFilterId starts at -1.
            Collection<ProfileChartAxesDTO> chartAxes = new Collection<ProfileChartAxesDTO>();
            // Reused as a lookup key. Only IdProfile is set, once per axis row, before GetProfile
            // and SetProfile read it.
            ProfileFilterDTO profileFilterDTO = new ProfileFilterDTO();
            DataTable dtChartAxes = _dsAxes.Tables[0];
            // Same grouping as the profile pass, this time keyed on IDGraphCfg.
            intLastFilterId = -1;

            foreach (DataRow row in dtChartAxes.Rows)
            {
                // Check LastFilter
                short intFilterId = Convert.ToInt16(row["IDGraphCfg"]);

                ProfileChartAxesDTO profileChartAxesDTO = new ProfileChartAxesDTO();
                profileFilterDTO.IdProfile = intFilterId;

                // Axis rows for profiles that were not loaded, such as those outside the newest
                // network configuration in real-time mode, are skipped. They leave intLastFilterId
                // as it was.
                if (profileListDTO.GetProfile(profileFilterDTO) != null)
                {
                    if (intLastFilterId != intFilterId)
                    {
                        // Each profile's first axis gets a fresh collection handed to SetProfile,
                        // and later axes of that profile are added to the same collection object.
                        // Axis rows of one profile must therefore be consecutive, or a later run
                        // hands a second collection to SetProfile.
                        chartAxes = new Collection<ProfileChartAxesDTO>();
                        profileListDTO.SetProfile(profileFilterDTO, chartAxes);
                        intLastFilterId = intFilterId;
                    }

                    // Read through Convert.ToInt16, so an IDAxis above 32767 throws
                    // OverflowException even though the result is widened to int.
                    profileChartAxesDTO.IDAxis = (int)Convert.ToInt16(row["IDAxis"]);
                    profileChartAxesDTO.NumOrder = Convert.ToInt16(row["NumOrder"]);
                    profileChartAxesDTO.UM = (string)row["UM"];
                    profileChartAxesDTO.PositionAxis = (ChartAxisPosition)Convert.ToInt32(row["PositionAxis"]);
                    // YMin and YMax pass through Convert.ToInt16. A fractional value is rounded to
                    // the nearest integer with ties to even, so 12.5 becomes 12 and 13.5 becomes
                    // 14. Values outside the short range throw.
                    profileChartAxesDTO.YMin = Convert.ToInt16(row["YMin"]);
                    profileChartAxesDTO.YMax = Convert.ToInt16(row["YMax"]);
                    
                    chartAxes.Add(profileChartAxesDTO);
                }
            }

            // Cleanup.

            if (_dsAxes != null)
                _dsAxes.Dispose();
            return profileListDTO;
        }

        /// <summary>
        /// Saves one ProfileDTO in a single transaction. It returns true whenever it returns at
        /// all, because every failure path throws DAOException instead.
        /// </summary>
        protected override bool Update(object paramObject)
        {
            bool result;

            ProfileDTO profileDTO
                = (ProfileDTO)paramObject;

            SqlTransaction tran = null;

            try
            {
                tran = OpenTransaction(_connectionConfig);
                // The configuration row must be saved first. For a new profile, SaveProfileCfg
                // writes the allocated id back into profileDTO.Id, and the resource and axis rows
                // below are keyed by that id.
                SaveProfileCfg(profileDTO, _connectionConfig, tran);
                // Resources and axes are saved even when a list is empty, so the delete pass
                // inside the save methods removes the stored rows of that kind.
                if (profileDTO.Resources != null)
                {
                    // A null list leaves the stored rows of that kind untouched, which is
                    // different from an empty list.
                    SaveGraphResources(profileDTO.Id, profileDTO.Resources, _connectionConfig, tran);
                }
                if (profileDTO.ChartAxes != null)
                {
                    SaveGraphAxes(profileDTO.Id, profileDTO.ChartAxes, _connectionConfig, tran);
                }
                result = true;

                // A SqlTransaction reports a null Connection once it has been committed or rolled
                // back, so the commit is only attempted while it is still open.
                if (tran.Connection != null)
                    CommitTransaction(tran);
            }
            catch (Exception ex)
            {
                // Rolls back everything written so far, so a failure in the axes step also undoes
                // the configuration and resource changes.
                RollbackTransaction(tran);

                Tracer.Trace(TraceLevel.ERROR, this, "Update()", ex);
                // The original exception is kept as the inner exception. A duplicate-name
                // ExProfilesNameAlreadyExists from SaveProfileCfg is caught and wrapped in the
                // same way.
                throw new DAOException("Profile recording has failed", ex);
            }

            return result;
        }

        /// <summary>
        /// Loads the whole configuration table inside the transaction, adds or edits this profile's
        /// row in memory and writes the table back. The duplicate-name check and the id allocation
        /// both read this same snapshot.
        /// </summary>
        void SaveProfileCfg(ProfileDTO profileDTO, SqlConnection connection, SqlTransaction transaction)
        {
            DataSet profileDataSet = SqlHelper.ExecuteDataset(transaction, CommandType.Text, DatabaseConstants.GraphCfgSelect);
            if (profileDataSet != null)
            {
                DataTable profileDataTable = profileDataSet.Tables[0];
                short intIdGraphCfg = 0;

                // The new id is one more than the IDGraphCfg of the first returned row, so that
                // row is expected to hold the largest id. If the first row has 7, a new profile
                // gets 8; with an empty table it gets 1.
                if (profileDataTable.Rows.Count > 0)
                    intIdGraphCfg = Convert.ToInt16(profileDataTable.Rows[0]["IDGraphCfg"]);

                // An Id of -1 marks a profile that has not been stored yet, and only such profiles
                // are checked for a duplicate name.
                if (profileDTO.Id == -1)
                {
                    // Verifico si ya existe algun filtro con ese Nombre
                    string filter = string.Format("{0} = '{1}'", "Name", (profileDTO.Name ?? string.Empty).Replace("'", "''"));
                    // The name is quoted with its single quotes doubled, as DataTable expressions
                    // require, so Pump's is matched as 'Pump''s'. A null name is compared as an
                    // empty string.
                    DataRow[] existrows = profileDataTable.Select(filter);

                    if (existrows.Length > 0)
                    {
                        // The name is rejected before any row is written. Update's catch then
                        // rolls back and wraps this exception in a DAOException.
                        ExProfilesNameAlreadyExists ex = new ExProfilesNameAlreadyExists(profileDTO.Name);
                        Tracer.Trace(TraceLevel.ERROR, this, "SaveProfileCfg() : Profiles Name already exists", ex);
                        throw (ex);
                    }
                }

                string filter2 = string.Format("{0} = {1}", "IDGraphCfg", profileDTO.Id);
                Tracer.Trace(TraceLevel.DEBUG, this, "SaveProfileCfg - Retrieving Row with Where Condition = " + filter2, null);
                // For a new profile the filter is IDGraphCfg = -1, which normally matches nothing
                // and so leads to the insert branch.
                DataRow[] rows = profileDataTable.Select(filter2);

                switch (rows.Length)
                {
                    // No stored row, so the profile receives the next id. The id is written back
                    // to the DTO so that Update can key resources and axes with it. An existing
                    // profile whose row has vanished is inserted under a new id in the same way.
                    case 0:
                        profileDTO.Id = ++intIdGraphCfg;
                        DataRow newRow = profileDataTable.NewRow();
                        ProfileCfg2Row(profileDTO, newRow); ;
                        profileDataTable.Rows.Add(newRow);
                        break;

                    // The single matching row is overwritten in place, which marks it Modified.
                    case 1:
                        ProfileCfg2Row(profileDTO, rows[0]);
                        break;

                    // With more than one row for this id, nothing is changed and only a debug
                    // trace is written. The configuration is not saved, but Update still goes on
                    // to the resources and axes.
                    default:
                        Tracer.Trace(TraceLevel.DEBUG, this, "SaveProfileCfg() - Found more than 1 rows for " +
                            "IDGraphCfg" + "=" + profileDTO.Id, null);
                        break;
                }

                string sqlInsert = DatabaseConstants.GraphCfgInsert;
                string sqlDelete = DatabaseConstants.GraphCfgDelete;
                string sqlUpdate = DatabaseConstants.GraphCfgUpdate;

                // The parameters carry source column names instead of values. Each one takes its
                // value from the DataRow being written when the table goes back to the database.
                SqlCommand sqlInsertCommand = new SqlCommand(sqlInsert, connection, transaction);
                sqlInsertCommand.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                sqlInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 255, "Name");
                sqlInsertCommand.Parameters.Add("@Point", SqlDbType.SmallInt, 2, "Point");
                sqlInsertCommand.Parameters.Add("@StyleLine", SqlDbType.SmallInt, 2, "StyleLine");
                sqlInsertCommand.Parameters.Add("@Header", SqlDbType.NVarChar, 100, "Header");
                sqlInsertCommand.Parameters.Add("@IDColorSection", SqlDbType.Int, 4, "IDColorSection");
                sqlInsertCommand.Parameters.Add("@IDColorBack", SqlDbType.Int, 4, "IDColorBack");
                sqlInsertCommand.Parameters.Add("@IDColorGridMain", SqlDbType.Int, 4, "IDColorGridMain");
                sqlInsertCommand.Parameters.Add("@NumSeparatorXMain", SqlDbType.SmallInt, 2, "NumSeparatorXMain");
                sqlInsertCommand.Parameters.Add("@NumSeparatorYMain", SqlDbType.SmallInt, 2, "NumSeparatorYMain");
                sqlInsertCommand.Parameters.Add("@MainGridWidth", SqlDbType.SmallInt, 2, "MainGridWidth");
                sqlInsertCommand.Parameters.Add("@IDColorGridSec", SqlDbType.Int, 4, "IDColorGridSec");
                sqlInsertCommand.Parameters.Add("@NumSeparatorXSec", SqlDbType.SmallInt, 2, "NumSeparatorXSec");
                sqlInsertCommand.Parameters.Add("@NumSeparatorYSec", SqlDbType.SmallInt, 2, "NumSeparatorYSec");
                sqlInsertCommand.Parameters.Add("@SecGridWidth", SqlDbType.SmallInt, 2, "SecGridWidth");
                sqlInsertCommand.Parameters.Add("@ViewSecGrid", SqlDbType.SmallInt, 2, "ViewSecGrid");
                sqlInsertCommand.Parameters.Add("@IDDigitalRes", SqlDbType.Int, 4, "IDDigitalRes");
                sqlInsertCommand.Parameters.Add("@IDNetConfig", SqlDbType.Int, 4, "IDNetConfig");
                sqlInsertCommand.Parameters.Add("@TypePeriod", SqlDbType.SmallInt, 2, "TypePeriod");
                sqlInsertCommand.Parameters.Add("@StartPeriod", SqlDbType.DateTime, 8, "StartPeriod");
                sqlInsertCommand.Parameters.Add("@EndPeriod", SqlDbType.DateTime, 8, "EndPeriod");
                sqlInsertCommand.Parameters.Add("@IdxTableData", SqlDbType.SmallInt, 2, "IdxTableData");
                sqlInsertCommand.Parameters.Add("@IdxSeparPage", SqlDbType.Int, 4, "IdxSeparPage");
                sqlInsertCommand.Parameters.Add("@ViewNumSeparPage", SqlDbType.SmallInt, 2, "ViewNumSeparPage");

                SqlCommand sqlDeleteCommand = new SqlCommand(sqlDelete, connection, transaction);
                SqlParameter paramDelete = sqlDeleteCommand.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                // A deleted row keeps only its Original version, so the key has to be read from
                // that version.
                paramDelete.SourceVersion = DataRowVersion.Original;

                // Every update parameter, including the IDGraphCfg key, reads the Current version.
                // This works because ProfileCfg2Row writes back the same id the row already had.
                SqlCommand sqlUpdateCommand = new SqlCommand(sqlUpdate, connection, transaction);
                SqlParameter paramUpd;
                paramUpd = sqlUpdateCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 255, "Name");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDNetConfig", SqlDbType.Int, 4, "IDNetConfig");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@TypePeriod", SqlDbType.Int, 4, "TypePeriod");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@StartPeriod", SqlDbType.DateTime, 8, "StartPeriod");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@EndPeriod", SqlDbType.DateTime, 8, "EndPeriod");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IdxTableData", SqlDbType.SmallInt, 2, "IdxTableData");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@Point", SqlDbType.SmallInt, 2, "Point");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@StyleLine", SqlDbType.SmallInt, 2, "StyleLine");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@Header", SqlDbType.NVarChar, 100, "Header");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDColorSection", SqlDbType.Int, 4, "IDColorSection");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDColorBack", SqlDbType.Int, 4, "IDColorBack");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDColorGridMain", SqlDbType.Int, 4, "IDColorGridMain");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@NumSeparatorXMain", SqlDbType.SmallInt, 2, "NumSeparatorXMain");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@NumSeparatorYMain", SqlDbType.SmallInt, 2, "NumSeparatorYMain");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@MainGridWidth", SqlDbType.SmallInt, 2, "MainGridWidth");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDColorGridSec", SqlDbType.Int, 4, "IDColorGridSec");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@NumSeparatorXSec", SqlDbType.SmallInt, 2, "NumSeparatorXSec");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@NumSeparatorYSec", SqlDbType.SmallInt, 2, "NumSeparatorYSec");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@SecGridWidth", SqlDbType.SmallInt, 2, "SecGridWidth");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@ViewSecGrid", SqlDbType.SmallInt, 2, "ViewSecGrid");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDDigitalRes", SqlDbType.Int, 4, "IDDigitalRes");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IdxSeparPage", SqlDbType.Int, 4, "IdxSeparPage");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@ViewNumSeparPage", SqlDbType.SmallInt, 2, "ViewNumSeparPage");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                paramUpd.SourceVersion = DataRowVersion.Current;

                Tracer.Trace(TraceLevel.DEBUG, this, "SaveProfileCfg()....");

                // The table holds every stored configuration, but only the row added or edited
                // above is in a changed state. The other rows came from the fill as Unchanged.
                UpdateDataTableToDB(profileDataTable, sqlInsertCommand, sqlDeleteCommand, sqlUpdateCommand);
            }
            else
            {
                // A null DataSet skips the save apart from this trace, and Update still commits.
                Tracer.Trace(TraceLevel.DEBUG, this, "SaveProfileCfg() - Profile Data Set is NULL");
            }
        }

        /// <summary>
        /// Makes the stored resource rows of one profile match resourcesList: listed resources are
        /// added or recoloured, and the profile's other resource rows are deleted. Rows of other
        /// profiles are loaded too, but they stay Unchanged and are not written.
        /// </summary>
        void SaveGraphResources(int profileID, IList<ProfileResourceDTO> resourcesList,
            SqlConnection connection, SqlTransaction transaction)
        {
            string sqlSelect = DatabaseConstants.GraphResourcesSelect;
            DataSet dsResources = SqlHelper.ExecuteDataset(transaction, CommandType.Text, sqlSelect);
            if (dsResources != null)
            {
                DataTable dtResources = dsResources.Tables[0];
                foreach (ProfileResourceDTO profileResources in resourcesList)
                {
                    // Rows are matched on the pair of profile id and resource id, so the same
                    // resource can appear under several profiles.
                    string filter = string.Format("{0} = {1} AND {2} = {3}", "IDGraphCfg", profileID,
                        "IDResources", profileResources.IDResource);

                    Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphResources() - Retrieving Row with Where Condition = " + filter);
                    DataRow[] rows = dtResources.Select(filter);

                    switch (rows.Length)
                    {
                        case 0:
                            DataRow newRow = dtResources.NewRow();
                            newRow["IDGraphCfg"] = profileID;
                            newRow["IDResources"] = profileResources.IDResource;
                            // Colors are stored as Win32 COLORREF integers with red in the low
                            // byte, so pure red is stored as 255 and pure blue as 16711680.
                            newRow["IDColor"] =
                                ColorTranslator.ToWin32(profileResources.IDColor);

                            dtResources.Rows.Add(newRow);
                            break;

                        case 1:
                            // Assigning the color moves the row out of the Unchanged state even
                            // when the value is the same, which protects the row from the delete
                            // pass below.
                            rows[0]["IDColor"] =
                                ColorTranslator.ToWin32(profileResources.IDColor);
                            Tracer.Trace(TraceLevel.DEBUG, this, string.Format("SaveGraphResources() - Found 1 rows for IDGraphCfg={0} AND IDRes={1}",
                                profileID, profileResources.IDResource));
                            break;

                        // Duplicate rows are not touched here. They stay Unchanged, so the delete
                        // pass below removes every one of them.
                        default:
                            Tracer.Trace(TraceLevel.DEBUG, string.Format("SaveGraphResources() - Found more than 1 rows for IDGraphCfg={0} AND IDRes={1}",
                                profileID, profileResources.IDResource));
                            break;
                    }
                }

                // Delete Unchanged rows.
                DataView view = dtResources.DefaultView;
                // After the loop, new rows are Added and matched rows are Modified, so this
                // profile's rows that are still Unchanged are the ones the list no longer names.
                // With stored resources 4 and 9 and a list of 9 and 11, 9 is updated, 11 is
                // inserted and 4 is deleted.
                view.RowFilter = string.Format("{0} = {1}", "IDGraphCfg", profileID);
                foreach (DataRowView row in view)
                {
                    if (row.Row.RowState == DataRowState.Unchanged)
                        row.Row.Delete();
                }

                string SQLInsert = DatabaseConstants.GraphResourcesInsert;
                string SQLDelete = DatabaseConstants.GraphResourcesDelete;
                string SQLUpdate = DatabaseConstants.GraphResourcesUpdate;

                SqlCommand sqlCommandInsert = new SqlCommand(SQLInsert, connection, transaction);
                sqlCommandInsert.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                sqlCommandInsert.Parameters.Add("@IDResources", SqlDbType.Int, 4, "IDResources");
                sqlCommandInsert.Parameters.Add("@IDColor", SqlDbType.Int, 4, "IDColor");

                SqlCommand sqlCommandDelete = new SqlCommand(SQLDelete, connection, transaction);
                SqlParameter paramDelete = sqlCommandDelete.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                // Delete parameters read the Original version, the only one a deleted row still
                // holds.
                paramDelete.SourceVersion = DataRowVersion.Original;
                paramDelete = sqlCommandDelete.Parameters.Add("@IDResources", SqlDbType.Int, 4, "IDResources");
                paramDelete.SourceVersion = DataRowVersion.Original;

                SqlCommand sqlCommandUpdate = new SqlCommand(SQLUpdate, connection, transaction);
                // IDColor is the only column updated. The row is located through its Original
                // IDGraphCfg and IDResources.
                SqlParameter paramUpd = sqlCommandUpdate.Parameters.Add("@IDColor", SqlDbType.Int, 4, "IDColor");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlCommandUpdate.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                paramUpd.SourceVersion = DataRowVersion.Original;
                paramUpd = sqlCommandUpdate.Parameters.Add("@IDResources", SqlDbType.Int, 4, "IDResources");
                paramUpd.SourceVersion = DataRowVersion.Original;

                Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphResources()....");
                // Only rows of profileID are in a changed state, so the resources of other
                // profiles are not written.
                UpdateDataTableToDB(dtResources, sqlCommandInsert, sqlCommandDelete, sqlCommandUpdate);
            }
            else
            {
                // A null DataSet leaves the resources unsaved, and the transaction still goes on
                // to the axes.
                Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphResources() - Profile Data Set is NULL");
            }
        }

        /// <summary>
        /// Applies the same synchronisation as SaveGraphResources to the axes of one profile,
        /// matching rows on IDGraphCfg and IDAxis. ProfileChart2Row fills the value columns of both
        /// new rows and matched rows.
        /// </summary>
        void SaveGraphAxes(int profileId, IList<ProfileChartAxesDTO> chartAxesList,
            SqlConnection connection, SqlTransaction transaction)
        {
            string SQLSelect = DatabaseConstants.GraphAxesSelect;
            DataSet dsFilterProfile = SqlHelper.ExecuteDataset(transaction, CommandType.Text, SQLSelect);

            if (dsFilterProfile != null)
            {
                DataTable dataTFilterProfile = dsFilterProfile.Tables[0];

                foreach (ProfileChartAxesDTO chartAxes in chartAxesList)
                {
                    string filter = string.Format("{0} = {1} AND {2} = {3}", "IDGraphCfg", profileId,
                        "IDAxis", chartAxes.IDAxis);

                    Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphAxes() - Retrieving Row with Where Condition = " + filter);
                    DataRow[] rows = dataTFilterProfile.Select(filter);

                    switch (rows.Length)
                    {
                        // The key columns are set here because ProfileChart2Row writes only the
                        // value columns.
                        case 0:
                            DataRow newRow = dataTFilterProfile.NewRow();
                            newRow["IDGraphCfg"] = profileId;
                            newRow["IDAxis"] = chartAxes.IDAxis;

                            ProfileChart2Row(chartAxes, newRow);

                            dataTFilterProfile.Rows.Add(newRow);
                            break;

                        case 1:
                            // Writing the values marks the row Modified, which keeps it out of the
                            // delete pass.
                            ProfileChart2Row(chartAxes, rows[0]);
                            Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphAxes() - Found 1 rows for " +
                                "IDGraphCfg" + "=" + profileId);
                            break;

                        // Duplicates stay Unchanged and are all deleted by the pass below.
                        default:
                            Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphAxes() - Found more than 1 rows for " +
                                "IDGraphCfg" + "=" + profileId);
                            break;
                    }
                }

                // Delete Unchanged rows.
                DataView view = dataTFilterProfile.DefaultView;
                // This profile's axes that are missing from chartAxesList are deleted here, so an
                // empty list removes every stored axis of the profile.
                view.RowFilter = string.Format("{0} = {1}", "IDGraphCfg", profileId);
                foreach (DataRowView row in view)
                {
                    if (row.Row.RowState == DataRowState.Unchanged)
                        row.Row.Delete();
                }

                string sqlInsert = DatabaseConstants.GraphAxesInsert;
                string sqlDelete = DatabaseConstants.GraphAxesDelete;
                string sqlUpdate = DatabaseConstants.GraphAxesUpdate;

                // The parameters are bound by source column, so each one takes its value from the
                // row being written.
                SqlCommand sqlInsertCommand = new SqlCommand(sqlInsert, connection, transaction);
                sqlInsertCommand.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                sqlInsertCommand.Parameters.Add("@IDAxis", SqlDbType.Int, 4, "IDAxis");
                sqlInsertCommand.Parameters.Add("@NumOrder", SqlDbType.SmallInt, 2, "NumOrder");
                sqlInsertCommand.Parameters.Add("@UM", SqlDbType.VarChar, 10, "UM");
                sqlInsertCommand.Parameters.Add("@PositionAxis", SqlDbType.SmallInt, 2, "PositionAxis");
                sqlInsertCommand.Parameters.Add("@YMin", SqlDbType.Float, 8, "YMin");
                sqlInsertCommand.Parameters.Add("@YMax", SqlDbType.Float, 8, "YMax");
                sqlInsertCommand.Parameters.Add("@NumSeparatorY", SqlDbType.SmallInt, 2, "NumSeparatorY");

                SqlCommand sqlDeleteCommand = new SqlCommand(sqlDelete, connection, transaction);
                SqlParameter paramDelete = sqlDeleteCommand.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                paramDelete.SourceVersion = DataRowVersion.Original;
                paramDelete = sqlDeleteCommand.Parameters.Add("@IDAxis", SqlDbType.Int, 4, "IDAxis");
                paramDelete.SourceVersion = DataRowVersion.Original;

                SqlCommand sqlUpdateCommand = new SqlCommand(sqlUpdate, connection, transaction);
                // Only the value columns are updated. The row is found through its Original
                // IDGraphCfg and IDAxis.
                SqlParameter paramUpd = sqlUpdateCommand.Parameters.Add("@NumOrder", SqlDbType.SmallInt, 2, "NumOrder");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@UM", SqlDbType.VarChar, 10, "UM");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@PositionAxis", SqlDbType.SmallInt, 2, "PositionAxis");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@YMin", SqlDbType.Float, 8, "YMin");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@YMax", SqlDbType.Float, 8, "YMax");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@NumSeparatorY", SqlDbType.SmallInt, 2, "NumSeparatorY");
                paramUpd.SourceVersion = DataRowVersion.Current;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDGraphCfg", SqlDbType.Int, 4, "IDGraphCfg");
                paramUpd.SourceVersion = DataRowVersion.Original;
                paramUpd = sqlUpdateCommand.Parameters.Add("@IDAxis", SqlDbType.Int, 4, "IDAxis");
                paramUpd.SourceVersion = DataRowVersion.Original;

                Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphAxes()....");
                UpdateDataTableToDB(dataTFilterProfile, sqlInsertCommand, sqlDeleteCommand, sqlUpdateCommand);
            }
            else
            {
                Tracer.Trace(TraceLevel.DEBUG, this, "SaveGraphAxes() - Filter Data Set is NULL");
            }
        }

        /// <summary>
        /// Copies a ProfileDTO into a configuration row, for both insert and update. ChartSettings
        /// must be set, because most of the columns read from it. Booleans are stored as 1 or 0.
        /// </summary>
        void ProfileCfg2Row(ProfileDTO profileDTO, DataRow newRow)
        {
            #region Profile Cfg

            newRow["IDGraphCfg"] = profileDTO.Id;
            newRow["Name"] = profileDTO.Name;
            newRow["Point"] = (profileDTO.ChartSettings.ViewMarker) ? 1 : 0;
            // StyleLine is always written as 0, so any other stored value is replaced on each
            // save.
            newRow["StyleLine"] = 0;
            newRow["Header"] = profileDTO.ChartSettings.Header;
            // Converted to Win32 COLORREF integers, the same encoding used for resource colors.
            newRow["IDColorSection"] =
                ColorTranslator.ToWin32(profileDTO.ChartSettings.ColorSection);
            newRow["IDColorBack"] =
                ColorTranslator.ToWin32(profileDTO.ChartSettings.ColorBack);
            newRow["IDColorGridMain"] =
                ColorTranslator.ToWin32(profileDTO.ChartSettings.ColorGridMain);
             
            newRow["NumSeparatorXMain"] = profileDTO.ChartSettings.NumSeparatorXMain;
            newRow["NumSeparatorYMain"] = profileDTO.ChartSettings.NumSeparatorYMain;
            newRow["MainGridWidth"] = profileDTO.ChartSettings.MainGridWidth;
            newRow["IDColorGridSec"] =
                ColorTranslator.ToWin32(profileDTO.ChartSettings.ColorGridSec);
            
            newRow["NumSeparatorXSec"] = profileDTO.ChartSettings.NumSeparatorXSec;
            newRow["NumSeparatorYSec"] = profileDTO.ChartSettings.NumSeparatorYSec;
            newRow["SecGridWidth"] = profileDTO.ChartSettings.SecGridWidth;
            newRow["ViewSecGrid"] = (profileDTO.ChartSettings.ViewSecGrid) ? 1 : 0;
            newRow["IDDigitalRes"] = profileDTO.ChartSettings.IDDigitalRes;
            newRow["IDNetConfig"] = profileDTO.IDNetConfig;
            // TypePeriod and IdxTableData are stored from their enum values, and Process reads
            // them back through Convert.ToInt16.
            newRow["TypePeriod"] = profileDTO.TypePeriod;
            newRow["StartPeriod"] = profileDTO.StartPeriod;
            newRow["EndPeriod"] = profileDTO.EndPeriod;
            newRow["IdxTableData"] = profileDTO.IdxTableData;
            
            // These are the Page separators in the chart document.
            newRow["IdxSeparPage"] = 1;
            // Both page separator columns get fixed values on every save, overwriting whatever the
            // row held before.
            newRow["ViewNumSeparPage"] = 0;
            #endregion
        }

        /// <summary>
        /// Fills the value columns of an axis row for both insert and update. IDGraphCfg and IDAxis
        /// are set only by the caller, and only for new rows. NumSeparatorY is always written as 0.
        /// </summary>
        void ProfileChart2Row(ProfileChartAxesDTO chartAxesDTO, DataRow newRow)
        {
            #region ProfileChart
            newRow["NumOrder"] = chartAxesDTO.NumOrder;
            newRow["UM"] = chartAxesDTO.UM;
            newRow["PositionAxis"] = chartAxesDTO.PositionAxis;
            newRow["YMin"] = chartAxesDTO.YMin;
            newRow["YMax"] = chartAxesDTO.YMax;
            newRow["NumSeparatorY"] = 0;
            #endregion
        }
        #endregion
    }
}
