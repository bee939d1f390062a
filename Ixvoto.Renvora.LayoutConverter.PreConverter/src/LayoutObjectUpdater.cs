/*
 * Reads every layout object row, then, for each static-image object whose trimmed file name equals
 * a key in the given name-to-ID map, runs an update command with that ID and the object's
 * untrimmed file name. All rows are buffered into a list and the reader is closed before any
 * update command is issued.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Renvora.LayoutConverter.Common;
using Ixvoto.Renvora.LayoutConverter.Common.Commands;
using System.Data.SqlClient;
using System.Windows.Forms;
using Ixvoto.Renvora.LayoutConverter.Common.Commands.PreConverter;

namespace Ixvoto.Renvora.LayoutConverter.PreConverter
{
    public class LayoutObjectUpdater
    {
        public void UpdateDBRows(IDictionary<string, int> iList)
        {
            IList<LayoutObjectDTO> objects = new List<LayoutObjectDTO>();

            SqlDataReader dataReader = SQLManager.ExecuteReader(new LoadObjects());
            bool hasRows = dataReader.Read();

            while (hasRows)
            {
                LayoutObjectDTO layoutObject = new LayoutObjectDTO(dataReader);
                objects.Add(layoutObject);

                hasRows = dataReader.Read();
            }
            dataReader.Close();

            foreach (LayoutObjectDTO lobject in objects)
            {
                
                if (lobject.ObjectType == (short)ObjectType.StaticImage)
                {
                    foreach (string filename in iList.Keys)
                    {
                        // Only the stored name is trimmed; the comparison with the map key is
                        // exact and case-sensitive.
                        if (lobject.FileName.Trim() == filename)
                        {
                            // Convert.ToInt16 throws OverflowException for an ID above 32767.
                            SQLManager.ExecuteCommand(new UpdateFunctionCode(System.Convert.ToInt16(iList[filename]), lobject.FileName));
                        }
                    }
                }
            }
        }
    }
}
