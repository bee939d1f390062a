// Stand-in for System.Data.OleDb.OleDbSchemaGuid: the one schema the workbook reader asks for.
using System;

namespace JetOleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
