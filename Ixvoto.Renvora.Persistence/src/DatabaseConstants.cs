/*
 * Holds the SQL text that the persistence layer runs against SQL Server, grouped by area:
 * dictionary strings, login and group permissions, network and virtual configuration, graph
 * filters, real-time and historical samples, alarms, and restored history. Nothing is run here.
 * Strings containing {0}, {1} or {2} are composite-format templates whose slots must be filled in
 * before execution, and names starting with @ are command parameters to bind. Some statements need
 * both steps, such as the dictionary writes, where the language id is formatted in and the row
 * keys are bound. Several queries use the three-part names _ConfigDB_x.dbo and _AcquiredDB_x.dbo,
 * so the connection must be able to reach both databases.
 */
using System;
using System.Data.SqlClient;

namespace Ixvoto.Renvora.Persistence
{
    /// <summary>
    /// Every member is a public static String and none is readonly, so assigning to one changes
    /// that SQL for every later caller in the process.
    /// </summary>
    public static class DatabaseConstants
    {
        #region DictionaryStrings

        /// <summary>
        /// SELECT * returns whatever columns the table has in table order, so any reader that
        /// indexes columns by position depends on the current schema.
        /// </summary>
        public static String GenericSettings = " SELECT *  FROM GenericSettings";

        /// <summary>
        /// Language 0 is left out of the list, and the rest come back sorted by display name.
        /// </summary>
        public static String Languages = "SELECT IDLanguage,[Name] FROM Languages where IDLAnguage!=0 ORDER BY [Name]";

        /// <summary>
        /// The language id is formatted into {0}, and only modules 0 to 3 are read. For example,
        /// language 2 yields "where IDLanguage = 2". Rows are ordered by IDDictionary and then
        /// IDModule, so all module variants of one dictionary key arrive together.
        /// </summary>
        public static String DictionaryStrings = 
            " SELECT IDLanguage,IDDictionary,IDModule,stringText " +
            " FROM modulesstrings" +
            " where IDLanguage = {0} AND IDModule in (0,1,2,3)" +
            " ORDER BY IDDictionary,IDModule ";

        /// <summary>
        /// The language goes in through {0} with String.Format, while the dictionary id, module and
        /// text are bound as parameters. Both steps are needed before execution.
        /// </summary>
        public static String DictionaryStringsInsert = 
            " INSERT INTO modulesstrings (IDLanguage,IDDictionary,IDModule,stringText)" +
            " VALUES ({0},@IDDictionary,@IDModule,@stringText ) ";

        /// <summary>
        /// One row is identified by the triple of language, module and dictionary id. The language
        /// comes from {0}, and the other two are bound.
        /// </summary>
        public static String DictionaryStringsDelete =
            "DELETE  FROM modulesstrings " +
            "WHERE IDLanguage = {0} AND IDModule = @IDModule AND IDDictionary=@IDDictionary ";

        /// <summary>
        /// Only stringText changes, keyed by the same triple as the delete. If no row matches,
        /// nothing is updated and nothing is inserted.
        /// </summary>
        public static String DictionaryStringsUpdate = 
            " UPDATE modulesstrings  SET stringText=@stringText" +
            " WHERE IDLanguage = {0} AND IDDictionary=@IDDictionary AND IDModule = @IDModule ";

        #endregion

        #region LoginPermissions

        #region LoginAndUserAdministrationConstants

        /// <summary>
        /// Returns the user name only when the user and its group both have Active = 1 and the name
        /// and password equal the stored columns, so the bound password must be in the same form as
        /// the stored value. An empty result set means there was no match.
        /// </summary>
        public static String RenvoraLogin = 
            " SELECT U.[Name] FROM Users U " +
            " INNER JOIN GROUPS G ON U.Ref_GroupID = G.GroupID " +
            " WHERE U.Active = 1 AND G.Active=1 AND U.[Name] = @UserName " +
            " AND U.[Password] = @Password ";

        /// <summary>
        /// Walks user, group, group permission settings and operations dictionary, giving one row
        /// per user per permission, with operations of EntityType 0 left out. Inactive users and
        /// groups are not filtered out; their Active flags are returned instead. IDModule is the
        /// constant 1, so IDDIctionary can be looked up among the module 1 dictionary strings.
        /// Because the joins are inner, a group with no permission rows produces no rows for its
        /// users.
        /// </summary>
        public static String AllUserPermissions = 
            " SELECT U.[Name] AS UserName, U.UserID AS UserID, U.Active AS UserActive, U.UserCategory AS DefaultPage," +
            "G.GroupID AS GroupID,G.[Name] AS GroupName,G.Active AS GroupActive, O.OperationObjectID AS PermissionID, " +
            "GPC.OperationObjectSettings AS PermissionEnabled,O.[Description] AS PermissionDescription, O.Ref_IDDictionary AS IDDIctionary, 1 AS IDModule " +
            "FROM users U " +
            "INNER JOIN Groups G ON U.Ref_GroupID = G.GroupID " +
            "INNER JOIN GroupsPermissionsCollection GPC ON GPC.Ref_GroupID = G.GroupID " +
            "INNER JOIN OperationsObjectsDictionary O ON O.OperationObjectID = GPC.Ref_OperationObjectID AND EntityType != 0";

        public static String SingleUserPermissions = 
            " SELECT U.[Name] AS UserName, U.UserID AS UserID, U.Active AS UserActive,U.UserCategory AS DefaultPage," +
            "G.GroupID AS GroupID,G.[Name] AS GroupName,G.Active AS GroupActive, O.OperationObjectID AS PermissionID, " +
            "GPC.OperationObjectSettings AS PermissionEnabled,O.[Description] AS PermissionDescription, O.Ref_IDDictionary AS IDDIctionary, 1 AS IDModule " +
            "FROM users U " +
            "INNER JOIN Groups G ON U.Ref_GroupID = G.GroupID AND U.[Name] = @UserName " +
            "INNER JOIN GroupsPermissionsCollection GPC ON GPC.Ref_GroupID = G.GroupID " +
            "INNER JOIN OperationsObjectsDictionary O ON O.OperationObjectID = GPC.Ref_OperationObjectID AND EntityType != 0";
        #endregion
        #endregion

        #region NetworkConfiguration

        #region ConfigurationConstants
        /// <summary>
        /// Gives one row per physical instrument, ordered by port and then network address.
        /// Instruments are matched to virtual instruments by equal Description text, so an
        /// instrument with no matching description drops out. The LEFT OUTER JOIN keeps instruments
        /// that have no dictionary entry, with MicroFamily and ModelCode set to NULL.
        /// </summary>
        public static String NetworkStructure =
            " SELECT N.InterfacePort, N.Name AS NetName, I.NetworkAddress, I.Description AS InstDescription, VirtualInstruments.Name," +
            " InstrumentsDictionary.MicroFamily, InstrumentsDictionary.ModelCode, I.FirmwareRelease" +
            " FROM PhysInstruments AS I INNER JOIN" +
            " Networks AS N ON I.Ref_IDNet = N.ID_Network INNER JOIN" +
            " VirtualInstruments ON I.Description = VirtualInstruments.Description LEFT OUTER JOIN" +
            " InstrumentsDictionary ON I.Ref_IDDictInstr = InstrumentsDictionary.ID_DictInstrument" +
            " ORDER BY N.InterfacePort, I.NetworkAddress";

        /// <summary>
        /// Counts physical instruments per interface port, returned as PCINumber. Networks without
        /// instruments do not appear. Networks that share a port are counted together, because the
        /// grouping is by port and not by network.
        /// </summary>
        public static String NetworkInfo =
            " SELECT  N.InterfacePort AS PCINumber, Count(*) AS DeviceCount" +
            " FROM Networks N INNER JOIN PhysInstruments P " +
            "  ON P.Ref_IDNet = N.ID_Network" +
            " GROUP BY N.InterfacePort";

        /// <summary>
        /// Always returns one row; the value is NULL when VirtualConfHist is empty.
        /// </summary>
        public static String RenvoraLastNetConfigId = " Select MAX(IDNetConfig) AS IDNetConfig FROM dbo.VirtualConfHist ";

        #endregion

        #region TasksConstants

        /// <summary>
        /// Gives one row per graph config per resource, so the config columns repeat and must be
        /// grouped by FilterID. The LEFT JOIN keeps configs with no resources, with ResourceID and
        /// ResourceColor as NULL. LastNetID is the newest IDNetConfig, which can be compared with
        /// the config's own IDNetConfig. Config 0 is excluded, as it is in GraphAxesSelect.
        /// </summary>
        public static String ResourcesFilters =
            " SELECT G.IDNetConfig,(SELECT MAX(IDNetConfig) FROM VirtualConfHist) AS LastNetID, " +
            "G.IDGraphCfg AS FilterID, " +
            "G.[Name],G.TypePeriod,G.StartPeriod,G.EndPeriod,G.IdxTableData, R.IDResources as ResourceID, " +
            "R.IDColor as ResourceColor, " +
            "G.Point as ViewMarker, G.StyleLine, G.Header, G.IDColorSection ColorSection, G.IDColorBack ColorBack, G.IDColorGridMain ColorGridMain, " +
            "G.NumSeparatorXMain, G.NumSeparatorYMain, G.MainGridWidth, G.IDColorGridSec ColorGridSec, G.NumSeparatorXSec, G.NumSeparatorYSec, " +
            "G.SecGridWidth, G.ViewSecGrid, G.IDDigitalRes " +
            " FROM GraphCfg G LEFT JOIN GraphResources R ON G.IDGraphCfg = R.IDGraphCfg WHERE G.IDGraphCfg!=0";

        /// <summary>
        /// Newest configuration first, so the first row is the current one.
        /// </summary>
        public static String NetworkConfigShortInfo =
            " SELECT IDNetConfig,[TimeStamp] AS NetConfigStartTime,StartVirtInstrID,EndVirtInstrID " +
            " FROM VirtualConfHist ORDER BY IDNetConfig DESC ";

        /// <summary>
        /// The comma joins with equalities in WHERE act as inner joins, so instruments without
        /// resources and networks without instruments are absent. Rows are ordered by port, address
        /// and resource id.
        /// </summary>
        public static String PhysicalNetwork =
            " SELECT  N.InterfacePort AS InterfacePort, N.Name AS NetName, I.NetworkAddress AS NetworkAddress, I.Description AS InstDescription, " +
            " R.ID_PhysResource AS ID_PhysResource, R.Name AS ResName, R.ResourceCode AS ResourceCode, R.ResourceType AS ResourceType " +
            " FROM dbo.Networks N , PhysInstruments I , PhysResources R " +
            " WHERE R.REF_IDPhysInstrument = I.ID_PhysInstrument AND I.Ref_IDNet = N.ID_Network " +
            " ORDER BY N.InterfacePort,I.NetworkAddress,R.ID_PhysResource ";

        /// <summary>
        /// The text formatted into {0} is appended straight after the join condition, so it must be
        /// empty or begin with AND, for example " AND VI.StandByflag = 0". An empty string returns
        /// every instrument and resource pair.
        /// </summary>
        public static String VirtualNetwork =
            " SELECT  VI.ID_VirtualInstrument AS ID_VirtualInstrument,VI.Name AS InstName,VI.StandByflag InstStandBy,VI.RegSpeedHist AS RegSpeedHist,VI.RegSpeedFlash AS RegSpeedFlash, " +
            " VR.ID_VirtualResource AS ID_VirtualResource,VR.Name AS ResName, VR.StandByflag ResStandBy,VR.ResourceType AS ResourceType,VR.AcqFrequency AS AcqFrequency,  " +
            " VR.EventAlarmCode AS EventAlarmCode, VR.FormatID AS FormatID,VR.MeasureUnitID AS MeasureUnitID, " +
            " VR.AlmDelayIn AS AlmDelayIn,VR.AlmDelayOut AS AlmDelayOut" +

            " FROM VirtualInstruments VI,VirtualResources VR WHERE VR.Ref_IDVirtualInstr = VI.ID_VirtualInstrument  " +
            "{0}" +//dynamic condition to add
            " ORDER BY InstName,ID_VirtualResource " ;

        /// <summary>
        /// The first half finds historical instruments valid in the range: either started by {0}
        /// and ending at or after {0}, or started by {1} and ending at or after {0}. Resources and
        /// the configuration row must start within {2} seconds of the instrument. With {2} = 5, the
        /// integer DATEDIFF must lie in -4..4. The second half labels the current instruments and
        /// resources with the newest IDNetConfig and TimeStamp. Rows with ResourceType 4 are kept
        /// only when EventAlarmCode is 1637. {0} and {1} must be in style 120 form, yyyy-mm-dd
        /// hh:mi:ss. UNION removes duplicate rows.
        /// </summary>
        public static String NetConfigForHistData =
            " SELECT VC.IDNetConfig IDNetConfig, VC.TimeStamp NetConfigStartTime," +
            "HVI.ID_VirtualInstrument ID_VirtualInstrument , HVI.Name VIName, " +
            "HVR.ID_VirtualResource ID_VirtualResource, HVR.Name VRNAme,HVR.ResourceType ResourceType,HVR.EventAlarmCode EventAlarmCode," +
            "HVR.FormatID FormatID,HVR.MeasureUnitID MeasureUnitID " +
            " FROM Hist_VirtualInstruments HVI INNER JOIN " +
            " Hist_VirtualResources HVR " +
            "   ON HVI.ID_VirtualInstrument = HVR.Ref_IDVirtualInstr " +
            "   AND ( HVR.ResourceType != 4 " +
            " OR HVR.EventAlarmCode = 1637) " +
            "   AND DATEDIFF(second,HVI.ValidateStartDate,HVR.ValidateStartDate) > -{2} AND DATEDIFF(second,HVI.ValidateStartDate,HVR.ValidateStartDate) < {2} " +
            " INNER JOIN VirtualConfHist VC " +
            "   ON DATEDIFF(second, VC.TimeStamp, HVI.ValidateStartDate) > -{2} AND DATEDIFF(second, VC.TimeStamp, HVI.ValidateStartDate) < {2} " +

            " WHERE (HVI.ValidateStartDate <= convert(datetime,'{0}',120) AND HVI.ValidateEndDate >= convert(datetime,'{0}',120)) " +
            " OR " +
            "   (HVI.ValidateStartDate <= convert(datetime,'{1}',120) AND HVI.ValidateEndDate >= convert(datetime,'{0}',120)) " +
            " UNION " +
            " SELECT (SELECT MAX(IDNetConfig) FROM VirtualConfHist) IDNetConfig,(SELECT MAX(TimeStamp) FROM VirtualConfHist) NetConfigStartTime , VI.ID_VirtualInstrument ID_VirtualInstrument , " +
            "VI.Name VIName, " +
            "VR.ID_VirtualResource ID_VirtualResource , VR.Name VRNAme,VR.ResourceType ResourceType,VR.EventAlarmCode EventAlarmCode, " +
            "VR.FormatID FormatID,VR.MeasureUnitID MeasureUnitID " +
            " FROM VirtualInstruments VI INNER JOIN " +
            " VirtualResources VR " +
            "   ON VI.ID_VirtualInstrument = VR.Ref_IDVirtualInstr " +
            "   AND ( VR.ResourceType != 4 " +
            " OR VR.EventAlarmCode = 1637) " +

            " WHERE VI.ValidateStartDate <= convert(datetime,'{1}',120)  " +

            " ORDER BY IDNetConfig DESC,ID_VirtualInstrument,EventAlarmCode ";
        
        /// <summary>
        /// Built the same way as NetConfigForHistData, including the {0}/{1} window and the {2}
        /// seconds tolerance, but it keeps only ResourceType 4 and omits FormatID and
        /// MeasureUnitID. Changes to the matching logic should be mirrored in both.
        /// </summary>
        public static String NetConfigForHistAlarms =
            " SELECT VC.IDNetConfig IDNetConfig, VC.TimeStamp NetConfigStartTime," +
            "HVI.ID_VirtualInstrument ID_VirtualInstrument , HVI.Name VIName, " +
            "HVR.ID_VirtualResource ID_VirtualResource, HVR.Name VRNAme,HVR.ResourceType ResourceType,HVR.EventAlarmCode EventAlarmCode " +
            " FROM Hist_VirtualInstruments HVI INNER JOIN " +
            " Hist_VirtualResources HVR " +
            " ON HVI.ID_VirtualInstrument = HVR.Ref_IDVirtualInstr " +
            "   AND HVR.ResourceType = 4 " +
            "   AND DATEDIFF(second,HVI.ValidateStartDate,HVR.ValidateStartDate) > -{2} AND DATEDIFF(second,HVI.ValidateStartDate,HVR.ValidateStartDate) < {2} " +
            " INNER JOIN VirtualConfHist VC " +
            "   ON DATEDIFF(second, VC.TimeStamp, HVI.ValidateStartDate) > -{2} AND DATEDIFF(second, VC.TimeStamp, HVI.ValidateStartDate) < {2} " +

            " WHERE (HVI.ValidateStartDate <= convert(datetime,'{0}',120) AND HVI.ValidateEndDate >= convert(datetime,'{0}',120)) " +
            " OR " +
            "   (HVI.ValidateStartDate <= convert(datetime,'{1}',120) AND HVI.ValidateEndDate >= convert(datetime,'{0}',120)) " +
            " UNION " +
            " SELECT (SELECT MAX(IDNetConfig) FROM VirtualConfHist) IDNetConfig,(SELECT MAX(TimeStamp) FROM VirtualConfHist) NetConfigStartTime , VI.ID_VirtualInstrument ID_VirtualInstrument , " +
            "VI.Name VIName, " +
            "VR.ID_VirtualResource ID_VirtualResource , VR.Name VRNAme,VR.ResourceType ResourceType,VR.EventAlarmCode EventAlarmCode " +
            " FROM VirtualInstruments VI INNER JOIN " +
            " VirtualResources VR " +
            "   ON VI.ID_VirtualInstrument = VR.Ref_IDVirtualInstr " +
            "   AND VR.ResourceType = 4 " +
            " WHERE VI.ValidateStartDate <= convert(datetime,'{1}',120) " +
            " ORDER BY IDNetConfig DESC,ID_VirtualInstrument,EventAlarmCode ";

        /// <summary>
        /// One batch that clears GraphResources and GraphAxes for the id before deleting the
        /// GraphCfg row itself. The same id is formatted into all three {0} slots.
        /// </summary>
        public static String ResourcesFilterDelete =
            " DELETE FROM GraphResources WHERE IDGraphCfg = {0}; DELETE FROM GraphAxes WHERE IDGraphCfg = {0}; DELETE FROM GraphCfg WHERE IDGraphCfg = {0} ";
        
        /// <summary>
        /// Highest IDGraphCfg first.
        /// </summary>
        public static String GraphCfgSelect = "SELECT *  FROM GraphCfg order by IDGraphCfg DESC";

        /// <summary>
        /// All 24 columns are bound. IDGraphCfg is supplied by the caller rather than generated by
        /// this statement.
        /// </summary>
        public static String GraphCfgInsert =
            " INSERT INTO GraphCfg (IDGraphCfg,Name,Point,StyleLine,Header,IDColorSection,IDColorBack,IDColorGridMain,NumSeparatorXMain,NumSeparatorYMain,MainGridWidth," +
            "IDColorGridSec,NumSeparatorXSec,NumSeparatorYSec,SecGridWidth,ViewSecGrid,IDDigitalRes,IDNetConfig,TypePeriod,StartPeriod,EndPeriod,IdxTableData,IdxSeparPage,ViewNumSeparPage) " +
            "VALUES (@IDGraphCfg,@Name,@Point,@StyleLine,@Header,@IDColorSection,@IDColorBack,@IDColorGridMain,@NumSeparatorXMain,@NumSeparatorYMain,@MainGridWidth," +
            "@IDColorGridSec,@NumSeparatorXSec,@NumSeparatorYSec,@SecGridWidth,@ViewSecGrid,@IDDigitalRes,@IDNetConfig,@TypePeriod,@StartPeriod,@EndPeriod,@IdxTableData,@IdxSeparPage,@ViewNumSeparPage)";

        /// <summary>
        /// Removes only the GraphCfg row. Its GraphResources and GraphAxes rows are left in place,
        /// unlike with ResourcesFilterDelete.
        /// </summary>
        public static String GraphCfgDelete =
            " DELETE FROM GraphCfg WHERE IDGraphCfg=@IDGraphCfg ";

        /// <summary>
        /// Does not set NumSeparatorXMain, NumSeparatorXSec, IdxSeparPage or ViewNumSeparPage, so
        /// those keep the values they were given on insert.
        /// </summary>
        public static String GraphCfgUpdate = 
            "UPDATE GraphCfg SET Name=@Name,IDNetConfig=@IDNetConfig,Point=@Point,StyleLine=@StyleLine,Header=@Header,IDColorSection=@IDColorSection,IDColorBack=@IDColorBack," +
            "IDColorGridMain=@IDColorGridMain,NumSeparatorYMain=@NumSeparatorYMain,MainGridWidth=@MainGridWidth,IDColorGridSec=@IDColorGridSec, NumSeparatorYSec=@NumSeparatorYSec," +
            "SecGridWidth=@SecGridWidth,ViewSecGrid=@ViewSecGrid,IDDigitalRes=@IDDigitalRes,TypePeriod=@TypePeriod,StartPeriod=@StartPeriod,EndPeriod=@EndPeriod,IdxTableData=@IdxTableData " +
            "WHERE IDGraphCfg=@IDGraphCfg ";

        /// <summary>
        /// Rows for one config are contiguous, newest config first and then in resource order.
        /// </summary>
        public static String GraphResourcesSelect =
            " SELECT * FROM GraphResources order by IDGraphCfg DESC,IDResources";

        /// <summary>
        /// A resource row is keyed by the pair IDGraphCfg and IDResources, which the delete and
        /// update below also use.
        /// </summary>
        public static String GraphResourcesInsert =
            " INSERT INTO GraphResources (IDGraphCfg,IDResources,IDColor) VALUES (@IDGraphCfg,@IDResources,@IDColor)";

        public static String GraphResourcesDelete =
            " DELETE FROM GraphResources WHERE IDGraphCfg=@IDGraphCfg AND IDResources=@IDResources";

        /// <summary>
        /// Only the colour of an existing pair changes.
        /// </summary>
        public static String GraphResourcesUpdate = 
            " UPDATE GraphResources SET IDColor=@IDColor " +
            " WHERE IDGraphCfg=@IDGraphCfg AND IDResources=@IDResources ";

        /// <summary>
        /// Config 0 is excluded. There is no ORDER BY, so row order is not guaranteed.
        /// </summary>
        public static String GraphAxesSelect =
            "SELECT * FROM GraphAxes WHERE IDGraphCfg!=0";

        /// <summary>
        /// An axis row is keyed by the pair IDGraphCfg and IDAxis, which the delete and update
        /// below also use.
        /// </summary>
        public static String GraphAxesInsert =
            "INSERT INTO GraphAxes (IDGraphCfg,IDAxis,NumOrder,UM,PositionAxis,YMin,YMax,NumSeparatorY) " +
            "VALUES (@IDGraphCfg,@IDAxis,@NumOrder,@UM,@PositionAxis,@YMin,@YMax,@NumSeparatorY)";

        public static String GraphAxesDelete =
            " DELETE FROM GraphAxes WHERE IDGraphCfg=@IDGraphCfg AND IDAxis=@IDAxis ";

        /// <summary>
        /// All axis settings except the key pair are rewritten.
        /// </summary>
        public static String GraphAxesUpdate = 
            " UPDATE GraphAxes SET NumOrder=@NumOrder,UM=@UM,PositionAxis=@PositionAxis,YMin=@YMin,YMax=@YMax,NumSeparatorY=@NumSeparatorY " +
            " WHERE IDGraphCfg=@IDGraphCfg AND IDAxis=@IDAxis";

        #endregion

        #region RealTimeConstants

        /// <summary>
        /// The derived table A holds each resource's latest TemporaryData timestamp, limited to ids
        /// present in _ConfigDB_x VirtualResources. Joining TemporaryData back on that timestamp,
        /// with DISTINCT, gives the value rows at those instants, ordered by resource.
        /// </summary>
        public static String RealTimeInit =
          " SELECT DISTINCT T.LogResId AS LogResID, T.[TimeStamp] AS Timestamp, T.[Value] AS Value " +
          " FROM ( " +
          " SELECT T.LogResId AS LRID, max(T.[TimeStamp]) AS tmsp " +
          " FROM TemporaryData T " +
          " INNER JOIN _ConfigDB_x.dbo.VirtualResources V " +
          " ON T.logresid = V.ID_VirtualResource " +
          " GROUP BY T.LogResId " +
          " ) A inner join TemporaryData T ON A.tmsp = T.Timestamp " +
          " INNER JOIN _ConfigDB_x.dbo.VirtualResources V " +
          " ON T.logresid = V.ID_VirtualResource " +
          " ORDER BY LogResID, T.Timestamp ";

        /// <summary>
        /// Same as RealTimeInit, with the outer rows restricted to resources whose ResourceType is
        /// 4.
        /// </summary>
        public static String RealTimeAlarmInit =
          " SELECT DISTINCT T.LogResId AS LogResID, T.[TimeStamp] AS Timestamp, T.[Value] AS Value " +
          " FROM ( " +
          " SELECT T.LogResId AS LRID, max(T.[TimeStamp]) AS tmsp " +
          " FROM TemporaryData T " +
          " INNER JOIN _ConfigDB_x.dbo.VirtualResources V " +
          " ON T.logresid = V.ID_VirtualResource " +
          " GROUP BY T.LogResId " +
          " ) A inner join TemporaryData T ON A.tmsp = T.Timestamp " +
          " INNER JOIN _ConfigDB_x.dbo.VirtualResources V " +
          " ON T.logresid = V.ID_VirtualResource " +
          " WHERE V.ResourceType = 4 " +
          " ORDER BY LogResID, T.Timestamp ";

        /// <summary>
        /// {0} and {1} are inclusive bounds in style 120 text. {2} is a comma-separated id list
        /// such as "12,15,31"; an empty list would produce "IN ()", which SQL Server rejects. Rows
        /// for all ids are interleaved by timestamp.
        /// </summary>
        public static String HistoricalData =
          " SELECT LogResID,Value,[TimeStamp] FROM HistoricalData " +
          " WHERE [TimeStamp] >= CONVERT(datetime,'{0}',120) " +
          " AND [TimeStamp] <= CONVERT(datetime,'{1}',120) " +
          " AND LogResID IN ({2}) " +
          " ORDER BY [TimeStamp]";

        /// <summary>
        /// Same columns and slots as HistoricalData, read from TemporaryData, so results from both
        /// tables share one shape.
        /// </summary>
        public static String TemporaryData =
          " SELECT LogResID,Value,[TimeStamp] FROM TemporaryData " +
          " WHERE [TimeStamp] >= CONVERT(datetime,'{0}',120) " +
          " AND [TimeStamp] <= CONVERT(datetime,'{1}',120) " +
          " AND LogResID IN ({2}) " +
          " ORDER BY [TimeStamp] ";

        #endregion

        #region ActiveAlarmsConstants

        /// <summary>
        /// Keeps flash alarm rows whose instrument and alarm code match a virtual resource with
        /// StandByFlag 0. For each instrument and code, the newest row comes first.
        /// </summary>
        public static String PlantAlarmStatus =
            " SELECT F.Ref_VirtInstrumentID AS Ref_VirtInstrumentID,F.AlarmCode AS AlarmCode,F.[TimeStamp] AS TimeStamp,F.AlarmState AS AlarmState,F.ConfirmatorPhDestID AS ConfirmatorPhDestID" +
          " FROM flashalarms F" +
          " INNER JOIN _ConfigDB_x.dbo.VirtualResources V" +
          " ON F.Ref_VirtInstrumentID=V.Ref_IDVirtualInstr" +
          " AND F.AlarmCode = V.EventAlarmCode" +
          " WHERE V.StandByFlag = 0" +
          " ORDER BY F.Ref_VirtInstrumentID,F.AlarmCode,F.[TimeStamp] DESC,F.ConfirmatorPhDestID ";
        #endregion

        #region AlarmHistoryConstants

        /// <summary>
        /// F1 is each flash alarm row joined to its resource. F2 is any earlier row for the same
        /// instrument and code with a different AlarmState. Filter takes each resource's latest F1
        /// timestamp, so only F1 rows at that instant remain. PrevTimeStamp and the previous
        /// confirmation columns are NULL when no earlier opposite-state row exists. The ORDER BY
        /// puts the most recent F2 first within each resource.
        /// </summary>
        public static String AlarmStatus = 
          "  SELECT   " +
          "     V.ID_VirtualResource AS ResourceId,  " +
          "      F1.Timestamp AS CurrTimeStamp,   " +
          "      F2.Timestamp AS PrevTimeStamp,  " +
          "      F1.AlarmState AS AlarmState,  " +
          "      F1.ConfirmatorPhDestID AS ConfirmationId,  " +
          "      F1.ConfirmationDateTime AS ConfirmedTimeStamp,  " +
          "      F2.ConfirmatorPhDestID AS ConfirmationIdPrev,  " +
          "      F2.ConfirmationDateTime AS ConfirmedTimeStampPrev " +
          "  FROM  " +
          " ( _AcquiredDB_x.dbo.flashalarms F1 " +
          " INNER JOIN  " +
          "  _ConfigDB_x.dbo.VirtualResources V " +
          "         ON (F1.Ref_VirtInstrumentID = V.Ref_IDVirtualInstr) " +
          "          AND (F1.AlarmCode = V.EventAlarmCode) )  " +
          "  LEFT OUTER JOIN      " +
          //this is the sub query, to avoid duplicates, like if the same alarm was reset by more than one destination
          " (  SELECT MAX(Timestamp) as Timestamp,  " +
          " \t\tConfirmatorPhDestID, ConfirmationDateTime,  " +
          " \t\tRef_VirtInstrumentID, " +
          "\t\tAlarmCode, AlarmState " +
          "          FROM flashalarms " +
          "         GROUP BY ConfirmatorPhDestID, ConfirmationDateTime, Ref_VirtInstrumentID, AlarmCode, AlarmState " +
          "        ) AS F2 " +
          "       ON  (F1.Ref_VirtInstrumentID = F2.Ref_VirtInstrumentID) " +
          "       AND (F1.AlarmCode = F2.AlarmCode) " +
          "       AND (F1.AlarmState <> F2.AlarmState) " +
          "       AND (F1.Timestamp > F2.Timestamp) " +
          "   INNER JOIN  " +
          //this is the adjunct query, that take the max time for each alarm resource, for both tables
          " \t( SELECT V.ID_VirtualResource as risorsa, max(F1.Timestamp) as Fine,  max(F2.Timestamp) as Inizio " +
          "          FROM (  " +
          " _AcquiredDB_x.dbo.flashalarms F1  " +
          " INNER JOIN  _ConfigDB_x.dbo.VirtualResources V " +
          "           ON (F1.Ref_VirtInstrumentID = V.Ref_IDVirtualInstr) " +
          "              AND (F1.AlarmCode = V.EventAlarmCode)) " +
          "          LEFT OUTER JOIN   " +
          "         _AcquiredDB_x.dbo.flashalarms F2 " +
          "\t        ON (F1.Ref_VirtInstrumentID = F2.Ref_VirtInstrumentID) " +
          "\t       AND (F1.AlarmCode = F2.AlarmCode) " +
          "\t       AND (F1.AlarmState <> F2.AlarmState) " +
          "\t       AND (F1.Timestamp > F2.Timestamp) " +
          "\t GROUP BY  V.ID_VirtualResource " +
          "        ) AS Filter   " +
          "  ON V.ID_VirtualResource = Filter.risorsa   " +
          "   AND F1.Timestamp = Filter.Fine  " +
          "   ORDER BY V.ID_VirtualResource ASC, F1.Timestamp DESC, F2.Timestamp DESC ";


        /// <summary>
        /// Inclusive range in style 120 text. Id_FlashAlarm is the key used for the notes,
        /// notifications and context lookups below.
        /// </summary>
        public static String AlarmHistory =
            " SELECT Id_FlashAlarm,Ref_AlarmClassID,Ref_VirtInstrumentID,AlarmCode,[TimeStamp],AlarmState,ConfirmatorPhDestID,ConfirmationDateTime " +
          " FROM flashalarms " +
          " WHERE [TimeStamp] >= CONVERT(datetime,'{0}',120) " +
          " AND [TimeStamp] <= CONVERT(datetime,'{1}',120) " +
          " ORDER BY Ref_VirtInstrumentID,AlarmCode,[TimeStamp] ";

        /// <summary>
        /// {0} takes a comma-separated list of Id_FlashAlarm values.
        /// </summary>
        public static String AlarmNotes =
          " SELECT Id_FlashAlarm,Note,Timestamp FROM FlashAlarmsNotes WHERE Id_FlashAlarm IN ({0}) ORDER BY Id_FlashAlarm";

        public static String AlarmClassesDictionary =
            " SELECT * FROM AlarmClassesDictionary WHERE AlarmClassID != 0 ";

        /// <summary>
        /// Gives one row per notification with its destination. Notifications without a matching
        /// PhysDestinations row are dropped. {0} is a comma-separated alarm id list, and rows are
        /// ordered per alarm by send time.
        /// </summary>
        public static String AlarmNotifications =
            " SELECT N.Ref_IdFlashAlarm,N.ActionCode AS ActionCode,N.NotifState AS NotifState,N.SendNotifTime AS SendNotifTime, N.MsgText AS Message, PD.[Description] AS Recipient,PD.Address AS Address " +
          " FROM Notifications N " +
          " INNER JOIN PhysDestinations PD " +
          " ON N.Ref_IdPhysDest = PD.Id_PhysDest " +
          " WHERE N.Ref_IdFlashAlarm IN({0}) " +
          " ORDER BY N.Ref_IdFlashAlarm,N.SendNotifTime";

        /// <summary>
        /// Both parameters must be bound. A row matches when its Id_FlashAlarm equals either value.
        /// </summary>
        public static String AlarmContext =
          " SELECT Id_AlarmsCtx, Id_FlashAlarm, LogResID, Value, Timestamp, VirtInstName, VirtResName, MeasureUnitID, ResourceType, ResourceCode " + 
          " FROM AlarmsContext WHERE Id_FlashAlarm IN (@ID_FLASH_ALARM_BEGIN, @ID_FLASH_ALARM_END)";

        #endregion

        #region HistoryDocumentation
        /// <summary>
        /// Matches AlarmHistory column for column. Id_FlashAlarm and Ref_AlarmClassID are the
        /// constant 0, ExecStatus fills the ConfirmatorPhDestID column, and ConfirmationDateTime is
        /// the server time when the query runs.
        /// </summary>
        public static String RestoredAlarmHistory = 
        " SELECT 0 AS Id_FlashAlarm, 0 AS Ref_AlarmClassID, " +
        "        Ref_VirtInstrumentID Ref_VirtInstrumentID, AlarmCode, [TimeStamp], AlarmState, " +
        "        ExecStatus AS ConfirmatorPhDestID, GetDate() ConfirmationDateTime " +
        "    FROM FlashAlarms " +
        "   WHERE [TimeStamp] >= CONVERT(datetime,'{0}',120) " +
        "                     AND [TimeStamp] <= CONVERT(datetime,'{1}',120) " +
        "  ORDER BY Ref_VirtInstrumentID,AlarmCode,[TimeStamp] ";


        /// <summary>
        /// Joins the instrument and resource rows of every stored configuration, keeping VRResType
        /// 4 with EventAlarmCode fixed at 0. The resource id column is named IdVirtualRes here, not
        /// ID_VirtualResource.
        /// </summary>
        public static String NetConfigForHistRestoredAlarmsOld =
            " SELECT VC.IDNetConfig IDNetConfig, VC.TimeStamp NetConfigStartTime, " +
            "        HVI.IdVirtualInstr ID_VirtualInstrument , HVI.VIName VIName, " +
            "        HVR.IdVirtualRes IdVirtualRes," +
            "       HVR.VRName VRNAme, " +
            "        HVR.VRResType ResourceType,          " +
            " 0  EventAlarmCode " +
            " FROM VirtualConfxVirtualInst HVI INNER JOIN  VirtualInstxVirtualRes HVR " +
            "                ON HVI.IdVirtualInstr = HVR.IdVirtualInst    AND HVR.VRResType = 4 " +
            " INNER JOIN VirtualConfHist VC       ON  HVI.IdVirtualConf = VC.IDNetConfig ";            



        /// <summary>
        /// Gives one row per instrument of configuration {0}. The resource columns are constants (0
        /// and a single space), so the result has the same columns as the queries that return
        /// resources.
        /// </summary>
        public static String NetConfigForHistRestoredAlarms =
            " SELECT VC.IDNetConfig IDNetConfig, VC.TimeStamp NetConfigStartTime, " +
            "        HVI.IdVirtualInstr ID_VirtualInstrument , HVI.VIName VIName, " +
            "        0 IdVirtualRes,   ' '  VRNAme, " +
            "        0 ResourceType,   0  EventAlarmCode" +
            " FROM VirtualConfxVirtualInst HVI INNER JOIN VirtualConfHist VC    ON  HVI.IdVirtualConf = VC.IDNetConfig " +
            " WHERE HVI.IdVirtualConf = {0}";


        /// <summary>
        /// Same as NetConfigForHistRestoredAlarms with no configuration filter, covering every
        /// stored configuration.
        /// </summary>
        public static String NetConfigForHistRestoredAllConfigurations =
            " SELECT VC.IDNetConfig IDNetConfig, VC.TimeStamp NetConfigStartTime, " +
            "        HVI.IdVirtualInstr ID_VirtualInstrument , HVI.VIName VIName, " +
            "        0 IdVirtualRes,   ' '  VRNAme, " +
            "        0 ResourceType,   0  EventAlarmCode" +
            " FROM VirtualConfxVirtualInst HVI INNER JOIN VirtualConfHist VC    ON  HVI.IdVirtualConf = VC.IDNetConfig ";



        /// <summary>
        /// Returns the restored resources whose VRResType is not 4, using the column names of
        /// NetConfigForHistData. EventAlarmCode and FormatID are constant 0, and the measure unit
        /// comes from VRMeasureUnit.
        /// </summary>
        public static String NetConfigForHistRestoredData =
            " SELECT VC.IDNetConfig IDNetConfig, VC.TimeStamp NetConfigStartTime, " +
            "        HVI.IdVirtualInstr ID_VirtualInstrument , HVI.VIName VIName, " +
            "        HVR.IdVirtualRes ID_VirtualResource, HVR.VRName VRNAme, " +
            "        HVR.VRResType ResourceType, 0 EventAlarmCode, " +
            "        0 FormatID, HVR.VRMeasureUnit MeasureUnitID " +
            " FROM VirtualConfxVirtualInst HVI INNER JOIN  VirtualInstxVirtualRes HVR " +
            "                    ON HVI.IdVirtualInstr = HVR.IdVirtualInst     AND ( HVR.VRResType != 4) " +
            " INNER JOIN VirtualConfHist VC        ON  HVI.IdVirtualConf = VC.IDNetConfig ";            

        /// <summary>
        /// {0} is inserted without quotes, so it must be a numeric literal, or the caller must
        /// supply the quotes itself.
        /// </summary>
        public static String AlarmClassesDictionaryByCountryCode =
            " SELECT * FROM AlarmsDictionary WHERE CountryCode = {0}";

         /// <summary>
         /// Same text and slot rules as HistoricalData: inclusive style 120 bounds in {0} and {1},
         /// and a comma-separated id list in {2}.
         /// </summary>
         public static String RestoredData =
          " SELECT LogResID,Value,[TimeStamp] FROM HistoricalData " +
          " WHERE [TimeStamp] >= CONVERT(datetime,'{0}',120) " +
          " AND [TimeStamp] <= CONVERT(datetime,'{1}',120) " +
          " AND LogResID IN ({2}) " +
          " ORDER BY [TimeStamp]";

        #endregion
        #endregion
    }
}
