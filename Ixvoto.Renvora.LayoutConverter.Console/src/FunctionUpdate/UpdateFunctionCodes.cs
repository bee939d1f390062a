/*
 * Adds one to the stored function code of each layout object whose type is 13 and whose code is
 * neither 1 nor 4, and writes each changed code back through an UpdateCodes command. Every object
 * is loaded into a list and the reader is closed before any update runs.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Renvora.LayoutConverter.Common.Commands.PreConverter;
using Ixvoto.Renvora.LayoutConverter.Common;
using Ixvoto.Renvora.LayoutConverter.Console.Operations;
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common.Commands.UpdateParamTable;

namespace Ixvoto.Renvora.LayoutConverter.Console.FunctionUpdate
{
    public class UpdateFunctionCodes : IOperation
    {
        #region IOperation Members

        public void Execute()
        {
            IList<LayoutObjectDTO> objects = new List<LayoutObjectDTO>();
            SqlDataReader reader = SQLManager.ExecuteReader(new LoadObjects());

            bool read = reader.Read();
            while (read)
            {
                LayoutObjectDTO layoutObj = new LayoutObjectDTO(reader);
                objects.Add(layoutObj);
                read = reader.Read();
            }
            reader.Close();
            foreach (LayoutObjectDTO currObject in objects)
            {
                // For example, a code of 2 becomes 3, while 1 and 4 are left alone. Running this
                // operation a second time raises the codes again.
                if (currObject.ObjectType == 13 && currObject.FunctionCode != 1 && currObject.FunctionCode != 4)
                {
                    // The cast is needed because adding a short and an int gives an int.
                    currObject.FunctionCode = (short)(currObject.FunctionCode + 1);

                    SQLManager.ExecuteCommand(new UpdateCodes(currObject.ObjectID, currObject.FunctionCode));
                }
            }

        }

        #endregion
    }
}
