/*
 * For each layout object of type 12, runs an UpdateParamsTable command with the object's ID and
 * its resource ID as text. As in the function code update, every row is read and the reader closed
 * before any command is sent.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Renvora.LayoutConverter.Common.Commands.UpdateParamTable;
using Ixvoto.Renvora.LayoutConverter.Common.Commands.PreConverter;
using Ixvoto.Renvora.LayoutConverter.Console.Operations;
using System.Data.SqlClient;
using Ixvoto.Renvora.LayoutConverter.Common;

namespace Ixvoto.Renvora.LayoutConverter.Console.FunctionUpdate
{
    public class UpdateParameterTable : IOperation
    {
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
                if (currObject.ObjectType == 12)
                {
                    // ResourceID is turned into a string with ToString, so the command gets its
                    // text form rather than the raw value.
                    SQLManager.ExecuteCommand(new UpdateParamsTable(currObject.ObjectID, currObject.ResourceID.ToString()));
                }
            }
        }

    }
}
