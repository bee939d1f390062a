/*
 * Steps a row index over an ExcelSheet and builds a new Parameter for that row each time Current
 * is read. The index starts at 0 and MoveNext increments it before testing, so row 0 is never
 * yielded.
 */
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;
using System.Collections;

namespace Ixvoto.DataAcquisition.DriverGenerator.Legacy
{
    public class ParameterEnum : IEnumerator
    {
        public ParameterEnum(ExcelSheet PMS)
        {
            this.excelSheet = PMS;
        }

        public ParameterEnum(ExcelSheet PMS, DictionaryProcessor DP)
            : this(PMS)
        {
            this.dictionaryProcessor = DP;
        }

        #region IEnumerator Members

        private DictionaryProcessor dictionaryProcessor = null;
        private ExcelSheet excelSheet;
        private int i = 0;

        public object Current
        {
            get
            {
                return new Parameter(excelSheet, dictionaryProcessor, i);
            }
        }

        public bool MoveNext()
        {
            i++;
            // With YDim 5, MoveNext yields rows 1 to 4 and then returns false. After Reset, the
            // next MoveNext starts again at row 1.
            return i < excelSheet.YDim;
        }

        public void Reset()
        {
            i = 0;
        }

        #endregion
    }
}
