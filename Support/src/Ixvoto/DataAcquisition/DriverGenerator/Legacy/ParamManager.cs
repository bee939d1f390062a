/*
 * Opens a workbook through ExcelRW and exposes its parameter rows as a non-generic enumerable. The
 * constructors that take a FileInfo also derive Mask from the file name. GetEnumerator takes the
 * first sheet it finds, trying the version 3 parameter sheet before the P0435 sheet. It sets the
 * static Parameter.IsP0435_Version_3 flag to match that sheet and hands the sheet to a
 * ParameterEnum. Because the flag is static, every Parameter reads its columns using the layout of
 * the sheet picked by the latest GetEnumerator call.
 */
using System.Collections;
using System.IO;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;

namespace Ixvoto.DataAcquisition.DriverGenerator.Legacy
{
    public class ParamManager : IEnumerable
    {
        public ParamManager(ExcelRW P04353)
        {
            // The workbook is opened as soon as the manager is built, before any sheet is
            // requested in GetEnumerator.
            P04353.Open();

            excelRW = P04353;
        }

        public ParamManager(ExcelRW P04353, DictionaryProcessor dictionary)
            : this(P04353)
        {
            this.dictionaryProcessor = dictionary;
        }

        public ParamManager(FileInfo P04353File)
            : this(new ExcelRW(P04353File.FullName))
        {
            Mask = DetectMask(P04353File.Name);
        }

        public ParamManager(FileInfo P04353File, DictionaryProcessor dictionary)
            : this(new ExcelRW(P04353File.FullName), dictionary)
        {
            Mask = DetectMask(P04353File.Name);
        }

        public static int? DetectMask(string fileName)
        {
            // Case-insensitive search: the name is upper-cased, so Strings.DeviceName only matches
            // if it is itself upper case.
            int index = fileName.ToUpper().IndexOf(Strings.DeviceName);
            if (index > -1)
            {
                // MASCHERA + VX e' possibile avere due o tre cifre
                char c = fileName[index + 5];
                if (c >= '0' && c <= '9')
                    return int.Parse(fileName.Substring(index + 3, 3));
                else
                    return int.Parse(fileName.Substring(index + 3, 2));
            }
            else
                return null;
        }

        /// <summary>
        /// Stays null when a constructor taking an ExcelRW was used, or when the file name does not
        /// contain the device name.
        /// </summary>
        public readonly int? Mask = null;

        private DictionaryProcessor dictionaryProcessor;
        private ExcelRW excelRW;

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            string[] sheets = {Strings.Parameter_V3_Sheet, Strings.P0435};

            // Reset to true on each call, so a previous enumeration of a P0435 sheet does not
            // carry over.
            Parameter.IsP0435_Version_3 = true;
            ExcelSheet pms = null;

            // The loop breaks on the first sheet found. If neither sheet exists, pms stays null
            // and ParameterEnum receives a null sheet.
            for (int index = 0; index < sheets.Length; index++)
            {
                var sheet = sheets[index];

                pms = excelRW.GetSheet(sheet);
                if (pms != null)
                {
                    if (pms.SheetName == Strings.P0435)
                    {
                        Parameter.IsP0435_Version_3 = false;
                    }

                    break;
                }
            }

            return new ParameterEnum(pms, dictionaryProcessor);
        }

        #endregion
    }
}
