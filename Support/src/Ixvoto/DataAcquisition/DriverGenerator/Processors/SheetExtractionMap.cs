/*
 * Holds the settings for reading one sheet: its name, the column used as the row index, and
 * whether the sheet is required.
 */
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
  public class SheetExtractionMap
  {
    private string _sheetName;
    private string _indexerColumnName;
    private bool _isMandatory;
    public SheetExtractionMap(string sheetName, string indexerColumnName, bool isMandatory)
    {
      _sheetName = sheetName;
      _indexerColumnName = indexerColumnName;
      _isMandatory = isMandatory;
    }
    public string SheetName { get { return _sheetName; } }
    public string IndexerColumnName { get { return _indexerColumnName; } }
    public bool IsMandatory { get { return _isMandatory; } }
  }
}
