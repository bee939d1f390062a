using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Presentation.Common;


namespace Ixvoto.Presentation.Web.UC
{
    #region Enumeratori
    /// <summary>
    /// Livelli di una griglia generica gestita dall'Helper
    /// </summary>
    public enum Level
    {
        /// <summary>
        /// Livello 1 - 'Sessione'
        /// </summary>
        One = 0,

        /// <summary>
        /// Livello 2 - 'Apparato'
        /// </summary>
        Two = 1,

        /// <summary>
        /// Livello 3 - 'Segnale'
        /// </summary>
        Three = 2
    }

    /// <summary>
    /// Types of empty cells inside generic grids rendering.
    /// </summary>
    public enum ColumnType
    {
        /// <summary>
        /// Not specified.
        /// </summary>
        [ColumnTypeInfo(null)]
        None = 0,

        /// <summary>
        /// Usable by developers. 'GenericRendering' does not render this kind of cells.
        /// </summary>
        [ColumnTypeInfo(null)]
        Empty,

        /// <summary>
        /// Programmatically rendered.
        /// </summary>
        [ColumnTypeInfo("col-16-u")]
        Icon,

        /// <summary>
        /// Programmatically rendered.
        /// </summary>
        [ColumnTypeInfo("checkbox col-16-u")]
        CommandSelect,

        /// <summary>
        /// Programmatically rendered.
        /// </summary>
        [ColumnTypeInfo("checkbox col-16-u")]
        CommandSelectExclusive,

        /// <summary>
        /// Programmatically rendered.
        /// </summary>
        [ColumnTypeInfo("col-16-u")]
        CommandColor,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-interface col-auto-1t")]
        Level1Interface,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-license col-auto-1t")]
        Level1License,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-port col-auto-1t")]
        Level1Port,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-protocol col-auto-1t")]
        Level1Protocol,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-profile col-auto-1t")]
        Level1Profile,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-profile col-auto-1t")]
        Level1ProfileSelect,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-devices-count col-16-u")]
        Level1DevicesCount,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("level-1-scan-range col-auto-2")]
        Level1ScanRange,

        /// <summary>
        /// LEVEL 1.
        /// </summary>
        [ColumnTypeInfo("col-8-u")]
        Level1AlarmStatus,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-1")]
        Level2Address,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-4")]
        Level2PhysicalName,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-4")]
        Level2LogicalName,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-4")]
        Level2LogicalNameEdit,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-4")]
        Level2CalculatedName,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level2PhysicalShortName,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level2LogicalShortName,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level2LogicalShortNameEdit,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level2CalculatedShortName,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level2DefaultName,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-profile col-auto-2")]
        Level2Profile,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-profile col-auto-2")]
        Level2ProfileSelect,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-device-state col-auto-1t")]
        Level2DeviceState,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-resources-count col-8-u")]
        Level2ResourcesCount,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("col-8-u")]
        Level2AlarmStatus,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-command-result col-auto-3")]
        Level2CommandResult,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-digital-status col-auto-3")]
        Level2DigitalStatus,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-analog-value col-3-u")]
        Level2AnalogValue,

        /// <summary>
        /// LEVEL 2.
        /// </summary>
        [ColumnTypeInfo("level-2-parameter col-auto-3 all-in-box")]
        Level2ParameterEdit,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("level-3-code col-auto-1")]
        Level3Code,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-4-u")]
        Level3PhysicalName,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-4")]
        Level3LogicalName,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-4")]
        Level3LogicalNameEdit,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-4")]
        Level3CalculatedName,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level3PhysicalShortName,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level3LogicalShortName,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level3LogicalShortNameEdit,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-2")]
        Level3CalculatedShortName,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-3-u")]
        Level3AlarmDelay,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-3-u")]
        Level3AlarmDelayEdit,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-3")]
        Level3AlarmStatus,

        /// <summary>
        /// LEVEL 3.
        /// </summary>
        [ColumnTypeInfo("col-auto-3")]
        Level3AlarmElapsedTime,

        // Generics
        /// <summary>
        /// Custom
        /// </summary>
        [ColumnTypeInfo(null)]
        Custom
    }

    /// <summary>
    /// Visible level of a 'GenericGrid' object.
    /// </summary>
    public enum VisibleLevel
    {
        /// <summary>
        /// Show level 1 only.
        /// </summary>
        OneOnly = 0,

        /// <summary>
        /// Show level 1 and 2.
        /// </summary>
        OneTwo = 1,

        /// <summary>
        /// Show level 2 and 3.
        /// </summary>
        TwoThree = 2,

        /// <summary>
        /// Show levels 1, 2 and 3.
        /// </summary>
        All = 3,
    }
    #endregion
}
