-- =====================================================================================================
-- Renvora stored procedures and functions, in MariaDB SQL/PSM form.
--
-- NOT T-SQL and NOT for the SQL Server stand-in: apply this file straight to MariaDB with the mysql
-- client, after Schema.sql has created the databases, e.g.
--     mariadb --socket=<socket> -uroot < Ixvoto.Renvora.Persistence/Database/Routines.sql
-- It can be applied again at any time (CREATE OR REPLACE).
--
-- Calling convention expected from the stand-in: the code calls these as SQL Server procedures
-- (CommandType.StoredProcedure, parameters "@Name"). Each parameter here carries the code's name
-- without "@", so parameters are matched by name. A procedure whose caller reads a return value
-- has a last OUT parameter named ReturnValue: it is the procedure's return status (RETURN n).
--
-- Routines by database
--   _AcquiredDB_x  st_InstrConnByClass, st_BuildTIntAlmClasses, st_BuildTIntPhDest, sp_spaceused
--   _ConfigDB_x    sp_spaceused
--   _RestoreDB_x   st_GetInfoDBRestore, st_LoadDBRestore
--   Master         fc_DefaultCfgDBSize, fc_DefaultAcqDBSize, st_SetDefaultDBSize
-- =====================================================================================================

DELIMITER //

-- -----------------------------------------------------------------------------------------------------
-- _AcquiredDB_x
-- -----------------------------------------------------------------------------------------------------
USE _AcquiredDB_x //

-- Virtual instruments connected to an alarm class (AlarmClass.createDevicesListFromDB).
CREATE OR REPLACE PROCEDURE st_InstrConnByClass(IN ClassID INT)
BEGIN
    SELECT DISTINCT C.Ref_IdVIClass
      FROM AlarmClassesConnection C
     WHERE C.Ref_AlarmClassID = ClassID
     ORDER BY C.Ref_IdVIClass;
END //

-- Rebuilds the time intervals of every alarm class from its interval sets (Rel_ISetAlarmClass):
-- one row per date range of each set, with the time of day and days of the set. A set without date
-- ranges counts for the whole year (Id_Interval = -IDSet).
CREATE OR REPLACE PROCEDURE st_BuildTIntAlmClasses()
BEGIN
    DELETE FROM TimeIntervalsAlarmCls;
    INSERT INTO TimeIntervalsAlarmCls
        (Ref_IdAlarmClassCnx, Id_Interval, Ref_IDSet, StartDate, StopDate, StartTime, StopTime,
         bDay0, bDay1, bDay2, bDay3, bDay4, bDay5, bDay6, Inclusive)
    SELECT R.Ref_IDAlarmClass, COALESCE(T.Id_Interval, -S.IDSet), S.IDSet,
           COALESCE(T.StartDate, '2000-01-01 00:00:00'), COALESCE(T.StopDate, '2000-12-31 00:00:00'),
           S.StartTime, S.StopTime,
           S.bDay0, S.bDay1, S.bDay2, S.bDay3, S.bDay4, S.bDay5, S.bDay6, R.Inclusive
      FROM Rel_ISetAlarmClass R
      INNER JOIN IntervalSets S ON S.IDSet = R.Ref_IDSet
      LEFT OUTER JOIN TimeIntervals T ON T.Ref_IDSet = S.IDSet;
END //

-- The same for the routes of the recipients (Rel_ISetPhysDest).
CREATE OR REPLACE PROCEDURE st_BuildTIntPhDest()
BEGIN
    DELETE FROM TimeIntervalsPhDest;
    INSERT INTO TimeIntervalsPhDest
        (Ref_PhysDestID, Id_Interval, Ref_IDSet, StartDate, StopDate, StartTime, StopTime,
         bDay0, bDay1, bDay2, bDay3, bDay4, bDay5, bDay6, ExtendedTime, Inclusive)
    SELECT R.Ref_IDPhysDest, COALESCE(T.Id_Interval, -S.IDSet), S.IDSet,
           COALESCE(T.StartDate, '2000-01-01 00:00:00'), COALESCE(T.StopDate, '2000-12-31 00:00:00'),
           S.StartTime, S.StopTime,
           S.bDay0, S.bDay1, S.bDay2, S.bDay3, S.bDay4, S.bDay5, S.bDay6, R.ExtendedTime, R.Inclusive
      FROM Rel_ISetPhysDest R
      INNER JOIN IntervalSets S ON S.IDSet = R.Ref_IDSet
      LEFT OUTER JOIN TimeIntervals T ON T.Ref_IDSet = S.IDSet;
END //

-- Size of the current database in the form of SQL Server's sp_spaceused (LifeTestControls.GetDBsSize
-- reads database_size as "<number> MB").
CREATE OR REPLACE PROCEDURE sp_spaceused()
BEGIN
    SELECT DATABASE() AS database_name,
           CONCAT(ROUND(COALESCE(SUM(T.DATA_LENGTH + T.INDEX_LENGTH), 0) / 1048576, 2), ' MB') AS database_size,
           CONCAT(ROUND(COALESCE(SUM(T.DATA_FREE), 0) / 1048576, 2), ' MB') AS `unallocated space`
      FROM information_schema.TABLES T
     WHERE T.TABLE_SCHEMA = DATABASE();
END //

-- -----------------------------------------------------------------------------------------------------
-- _ConfigDB_x
-- -----------------------------------------------------------------------------------------------------
USE _ConfigDB_x //

CREATE OR REPLACE PROCEDURE sp_spaceused()
BEGIN
    SELECT DATABASE() AS database_name,
           CONCAT(ROUND(COALESCE(SUM(T.DATA_LENGTH + T.INDEX_LENGTH), 0) / 1048576, 2), ' MB') AS database_size,
           CONCAT(ROUND(COALESCE(SUM(T.DATA_FREE), 0) / 1048576, 2), ' MB') AS `unallocated space`
      FROM information_schema.TABLES T
     WHERE T.TABLE_SCHEMA = DATABASE();
END //

-- -----------------------------------------------------------------------------------------------------
-- _RestoreDB_x: restore of the archive files (DataArchiveManager).
--
-- Files in BackupDir, UTF-8 text, one record a line, fields separated by TAB, dates as
-- "yyyy-mm-dd hh:mm:ss":
--   PlantName.txt             PlantName, PlantDescription                       (first line)
--   VirtConfHist.txt          IDNetConfig, TimeStamp, StartVirtInstrID, EndVirtInstrID
--   VirtConfxVirtInst.txt     IdVirtualConf, IdVirtualInstr, VIName,
--                             IdVirtualRes, VRName, VRResType, VRMeasureUnit    (one line a resource)
--   HistData_yyyyMM.txt       LogResID, Value, TimeStamp
--   FlashAlarms_yyyyMM.txt    Ref_VirtInstrumentID, AlarmCode, TimeStamp, AlarmState, ExecStatus
-- The files are read with LOAD_FILE, so the server must be able to read them and each must be
-- smaller than max_allowed_packet.
-- -----------------------------------------------------------------------------------------------------
USE _RestoreDB_x //

-- Field n (1-based) of a TAB separated line.
CREATE OR REPLACE FUNCTION fc_Field(Line LONGBLOB, N INT) RETURNS VARCHAR(1000) CHARACTER SET utf8mb4
    DETERMINISTIC
BEGIN
    RETURN CONVERT(SUBSTRING_INDEX(SUBSTRING_INDEX(Line, '\t', N), '\t', -1) USING utf8mb4);
END //

-- Loads one file into its table; Kind names the file layout above. Missing files load nothing.
CREATE OR REPLACE PROCEDURE st_LoadRestoreFile(IN FilePath VARCHAR(512), IN Kind VARCHAR(20))
BEGIN
    DECLARE txt LONGBLOB;
    DECLARE line LONGBLOB;
    DECLARE pos INT DEFAULT 1;
    DECLARE nxt INT;

    SET txt = LOAD_FILE(FilePath);
    WHILE txt IS NOT NULL AND pos <= LENGTH(txt) DO
        SET nxt = LOCATE('\n', txt, pos);
        IF nxt = 0 THEN
            SET nxt = LENGTH(txt) + 1;
        END IF;
        SET line = TRIM(TRAILING '\r' FROM SUBSTRING(txt, pos, nxt - pos));
        IF LENGTH(line) > 0 THEN
            IF Kind = 'VirtConfHist' THEN
                INSERT INTO VirtualConfHist (IDNetConfig, TimeStamp, StartVirtInstrID, EndVirtInstrID)
                VALUES (fc_Field(line, 1), fc_Field(line, 2), fc_Field(line, 3), fc_Field(line, 4));
            ELSEIF Kind = 'VirtConfxVirtInst' THEN
                INSERT IGNORE INTO VirtualConfxVirtualInst (IdVirtualConf, IdVirtualInstr, VIName)
                VALUES (fc_Field(line, 1), fc_Field(line, 2), fc_Field(line, 3));
                INSERT IGNORE INTO VirtualInstxVirtualRes (IdVirtualInst, IdVirtualRes, VRName, VRResType, VRMeasureUnit)
                VALUES (fc_Field(line, 2), fc_Field(line, 4), fc_Field(line, 5), fc_Field(line, 6), fc_Field(line, 7));
            ELSEIF Kind = 'HistData' THEN
                INSERT INTO HistoricalData (LogResID, Value, TimeStamp)
                VALUES (fc_Field(line, 1), fc_Field(line, 2), fc_Field(line, 3));
            ELSEIF Kind = 'FlashAlarms' THEN
                INSERT INTO FlashAlarms (Ref_VirtInstrumentID, AlarmCode, TimeStamp, AlarmState, ExecStatus)
                VALUES (fc_Field(line, 1), fc_Field(line, 2), fc_Field(line, 3), fc_Field(line, 4), fc_Field(line, 5));
            END IF;
        END IF;
        SET pos = nxt + 1;
    END WHILE;
END //

-- Empties the restore database and loads the plant files and, for each month from StartAnnoMese to
-- EndAnnoMese (yyyyMM), the data files InsertType asks for (0 both, 1 HistData, 2 FlashAlarms).
-- ReturnValue 0 on success; otherwise the stage that failed: 100 cleaning, 200 PlantName.txt,
-- 300 VirtConfHist.txt, 400 VirtConfxVirtInst.txt, 500 FlashAlarms files, 700 HistData files.
CREATE OR REPLACE PROCEDURE st_LoadDBRestore(IN BackupDir VARCHAR(256), IN StartAnnoMese CHAR(6),
    IN EndAnnoMese CHAR(6), IN InsertType INT, IN PlantType INT, OUT ReturnValue INT)
proc: BEGIN
    DECLARE stage INT DEFAULT 100;
    DECLARE txt LONGBLOB;
    DECLARE m DATE;
    DECLARE lastMonth DATE;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = stage;

    SET ReturnValue = stage;
    DELETE FROM PlantInfo;
    DELETE FROM VirtualConfHist;
    DELETE FROM VirtualConfxVirtualInst;
    DELETE FROM VirtualInstxVirtualRes;
    DELETE FROM HistoricalData;
    DELETE FROM FlashAlarms;

    SET stage = 200;
    SET txt = LOAD_FILE(CONCAT(BackupDir, '/PlantName.txt'));
    IF txt IS NULL OR LENGTH(TRIM(txt)) = 0 THEN
        SET ReturnValue = stage;
        LEAVE proc;
    END IF;
    SET txt = TRIM(TRAILING '\r' FROM SUBSTRING_INDEX(txt, '\n', 1));
    INSERT INTO PlantInfo (PlantType, PlantName, PlantDescription, InsertType, StartAnnoMese, EndAnnoMese)
    VALUES (PlantType, LEFT(fc_Field(txt, 1), 50), LEFT(fc_Field(txt, 2), 50), InsertType, StartAnnoMese, EndAnnoMese);

    SET stage = 300;
    IF LOAD_FILE(CONCAT(BackupDir, '/VirtConfHist.txt')) IS NULL THEN
        SET ReturnValue = stage;
        LEAVE proc;
    END IF;
    CALL st_LoadRestoreFile(CONCAT(BackupDir, '/VirtConfHist.txt'), 'VirtConfHist');

    SET stage = 400;
    IF LOAD_FILE(CONCAT(BackupDir, '/VirtConfxVirtInst.txt')) IS NULL THEN
        SET ReturnValue = stage;
        LEAVE proc;
    END IF;
    CALL st_LoadRestoreFile(CONCAT(BackupDir, '/VirtConfxVirtInst.txt'), 'VirtConfxVirtInst');

    SET lastMonth = STR_TO_DATE(CONCAT(EndAnnoMese, '01'), '%Y%m%d');

    IF InsertType = 0 OR InsertType = 2 THEN
        SET stage = 500;
        SET m = STR_TO_DATE(CONCAT(StartAnnoMese, '01'), '%Y%m%d');
        WHILE m <= lastMonth DO
            CALL st_LoadRestoreFile(CONCAT(BackupDir, '/FlashAlarms_', DATE_FORMAT(m, '%Y%m'), '.txt'), 'FlashAlarms');
            SET m = m + INTERVAL 1 MONTH;
        END WHILE;
    END IF;

    IF InsertType = 0 OR InsertType = 1 THEN
        SET stage = 700;
        SET m = STR_TO_DATE(CONCAT(StartAnnoMese, '01'), '%Y%m%d');
        WHILE m <= lastMonth DO
            CALL st_LoadRestoreFile(CONCAT(BackupDir, '/HistData_', DATE_FORMAT(m, '%Y%m'), '.txt'), 'HistData');
            SET m = m + INTERVAL 1 MONTH;
        END WHILE;
    END IF;

    SET ReturnValue = 0;
END //

-- What the restore database holds: first and last month (yyyyMM) of the restored data, the plant
-- and what was restored. ReturnValue 0, or 1 when nothing has been restored.
CREATE OR REPLACE PROCEDURE st_GetInfoDBRestore(OUT MinDate CHAR(6), OUT MaxDate CHAR(6),
    OUT PlantType INT, OUT PlantName VARCHAR(50), OUT PlantDescription VARCHAR(50),
    OUT InsertType INT, OUT ReturnValue INT)
BEGIN
    DECLARE firstTime DATETIME;
    DECLARE lastTime DATETIME;

    SET ReturnValue = 1;
    IF EXISTS (SELECT 1 FROM PlantInfo) THEN
        SELECT P.PlantType, P.PlantName, P.PlantDescription, P.InsertType, P.StartAnnoMese, P.EndAnnoMese
          INTO PlantType, PlantName, PlantDescription, InsertType, MinDate, MaxDate
          FROM PlantInfo P
         LIMIT 1;
        SELECT MIN(A.TimeStamp), MAX(A.TimeStamp) INTO firstTime, lastTime
          FROM (SELECT H.TimeStamp FROM HistoricalData H
                UNION ALL
                SELECT F.TimeStamp FROM FlashAlarms F) A;
        IF firstTime IS NOT NULL THEN
            SET MinDate = DATE_FORMAT(firstTime, '%Y%m');
            SET MaxDate = DATE_FORMAT(lastTime, '%Y%m');
        END IF;
        SET ReturnValue = 0;
    END IF;
END //

-- -----------------------------------------------------------------------------------------------------
-- Master: default database sizes (MB), DBType "Cfg" or "Acq" (DBMWrapper.LoadDBSizeFromDB/SetDBSize).
-- -----------------------------------------------------------------------------------------------------
USE Master //

CREATE OR REPLACE FUNCTION fc_DefaultCfgDBSize() RETURNS INT
    READS SQL DATA
BEGIN
    RETURN (SELECT S.DBSize FROM DefaultDBSizes S WHERE S.DBType = 'Cfg');
END //

CREATE OR REPLACE FUNCTION fc_DefaultAcqDBSize() RETURNS INT
    READS SQL DATA
BEGIN
    RETURN (SELECT S.DBSize FROM DefaultDBSizes S WHERE S.DBType = 'Acq');
END //

-- ReturnValue 0 when the size was stored, 1 for an unknown DBType.
CREATE OR REPLACE PROCEDURE st_SetDefaultDBSize(IN DBType VARCHAR(4), IN DBSize DECIMAL(18,0), OUT ReturnValue INT)
BEGIN
    SET ReturnValue = 1;
    IF DBType IN ('Cfg', 'Acq') THEN
        UPDATE DefaultDBSizes S SET S.DBSize = DBSize WHERE S.DBType = DBType;
        SET ReturnValue = 0;
    END IF;
END //

DELIMITER ;
