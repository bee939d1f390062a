/*
 * Turns one spreadsheet row into a NetCommandSpecification for the driver model. GetItemObject
 * reads the common client properties and records whether the row is a third-party client.
 * SpecializedBuilItem then adds the write-operation sequence and the existence condition.
 * Processor notifications are merged into this processor's list, and the cross-reference step
 * fixes resource ids in the driver's net commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.BusinessObjects;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
  public abstract class NetCommandsProcessor : DataModelProcessor<NetCommandSpecification>
  {
    private static ResourceId _anyIndex0 = new ResourceId(StringTable.ReadString(5023));
    /// <summary>
    /// Known write operations keyed by name; every name in a command's sequence must be a key here.
    /// </summary>
    private SerializableDictionary<string, WriteSpecification> _writeCollection;
    /// <summary>
    /// Set by GetItemObject and read by BakeWriteOperationsSequence, so it holds the value from the
    /// most recent GetItemObject call and that call must come first for the same row.
    /// </summary>
    private bool _is3rdPartyClient;
    public NetCommandsProcessor(SerializableDictionary<string, WriteSpecification> writeCollection) : base() { _writeCollection = writeCollection; }
    protected override bool SpecializedBuilItem(ExcelSheet mainSheet, NetCommandSpecification item, string itemId)
    {
      bool o = true;
      // The &= operator evaluates both steps even when the first fails, so existence-condition
      // errors are still reported for the row.
      o &= this.BakeWriteOperationsSequence(mainSheet, itemId, item);
      o &= this.BakeExistenceCondition(mainSheet, itemId, item);
      return o;
    }
    protected override bool GetItemObject(ExcelSheet mainSheet, string itemId, out NetCommandSpecification itemObject)
    {
      itemObject = new NetCommandSpecification();
      ClientTypeProcessor<NetCommandSpecification> t = new ClientTypeProcessor<NetCommandSpecification>(mainSheet, this.P0435Version, itemId, ClientClassification.NetCommand);
      bool o = t.Run(ref itemObject, out _is3rdPartyClient);
      this.AddNotificationRange(t.NotificationList);
      return o;
    }
    protected override bool CrossReferencesVerification(Driver driver) { return base.FixResourceId<NetCommandSpecification>(driver.NetCommands); }
    protected override string MainColumnIndex { get { return P0435Translator.GetColumns(P0435Functions.COLUMN_4_STANDARD_INDEX, base.P0435Version); } }
    protected override string[] CommonPropertiesMap { get { return P0435Translator.GetTable(P0435Functions.TABLE_4_CLIENT, base.P0435Version); } }
    private bool BakeWriteOperationsSequence(ExcelSheet mainSheet, string rowName, NetCommandSpecification netCommandSpecification)
    {
      string[] writeOperationsNames = null;
      string columnName = null;
      // In the third-party case every row gets the same sequence from the RTCOverrider delegate,
      // and errors carry an empty column name because nothing was read from the sheet.
      if (_is3rdPartyClient && CompilerConfiguration.RTCOverrider != null) // we're in 3rd party
      {
        writeOperationsNames = CompilerConfiguration.RTCOverrider().ToArray();
        columnName = String.Empty;
      }
      else // std
      {
        string columnSeq = P0435Translator.GetColumns(P0435Functions.COLUMN_4_WRITE_SEQUENCE, base.P0435Version);
        string valuesCollection = mainSheet.GetElement(columnSeq, rowName);
        string writeOperationsSeparator = P0435Translator.GetString(P0435Functions.STRING_4_WRITE_OPERATIONS_SEPARATOR, base.P0435Version);
        // Empty pieces are dropped before trimming; with separator ";" the cell "A;;B" yields "A"
        // and "B".
        writeOperationsNames = valuesCollection.Split(new string[] { writeOperationsSeparator }, StringSplitOptions.RemoveEmptyEntries);
        columnName = columnSeq;
      }
      List<string> operationSequence = new List<string>();
      for (int i = 0; i < writeOperationsNames.Length; i++)
      {
        writeOperationsNames[i] = writeOperationsNames[i].Trim();
        // The first unknown name reports a single error and aborts, leaving CommandsSequence
        // unassigned, so later unknown names in the same cell are not reported.
        if (!_writeCollection.ContainsKey(writeOperationsNames[i]))
        {
          Error e = new Error(StringTable.ReadString(4598), writeOperationsNames[i]);
          e.RowName = rowName;
          e.ColumnName = columnName;
          e.SheetName = mainSheet.SheetName;
          this.AddNotification(e);
          return false;
        }
        operationSequence.Add(writeOperationsNames[i]);
      }
      netCommandSpecification.CommandsSequence = operationSequence;
      return true;
    }
    private bool BakeExistenceCondition(ExcelSheet mainSheet, string rowName, NetCommandSpecification netCommandSpecification)
    {
      bool o = true;
      ECondition condition;
      ConditionProcessor c = new ConditionProcessor(mainSheet, rowName, CompilerConfiguration.CompilingProtocol, P0435Translator.GetTable(P0435Functions.TABLE_4_EXISTENCE, base.P0435Version));
      // The condition is stored even when Run fails, so ExistenceCondition may hold a partial or
      // null value on a failed row.
      o &= c.Run(out condition, false);
      this.AddNotificationRange(c.NotificationList);
      netCommandSpecification.ExistenceCondition = condition;
      return o;
    }
  }
}
