/*
 * Reads one cell from an Excel sheet and parses it as a condition expression. The row is named by
 * an item id, and the column is chosen by the network protocol being compiled. The column is
 * picked once, in the constructor: for a protocol other than EcnetPacket or MasterLinkFrame, an
 * error notification is added and Run later fails at once. Run rejects blank cells unless blanks
 * are allowed and rejects plain numbers. Otherwise it hands the text to RpnConditionBuilder. Each
 * failure adds an Error that names the sheet, row and column.
 */
using System.Collections.Generic;

using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Constants;
using Ixvoto.Common;
using Support;
using Core = System.Runtime.CompilerServices;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class ConditionProcessor : Processor
    {
        ExcelSheet m_excelSheet = null;
        string m_itemID = null;
        string m_column = null;

        public ConditionProcessor(ExcelSheet excelSheet, string itemId, NetworkProtocol compilingProtocol, string[] columns)
        {
            m_excelSheet = excelSheet;
            m_itemID = itemId;
            // Because this runs in the constructor, an unsupported protocol is reported when the
            // processor is built, before Run is ever called.
            m_column = GetCorrectColumn(columns, compilingProtocol, excelSheet);
        }

        public bool Run(out ECondition condition, bool allowBlankItem)
        {
            condition = null;

            // A null column means the protocol was unsupported; that error was already added in
            // the constructor, so none is added here.
            if (m_column == null)
            {
                return false;
            }

            string contributorValue = m_excelSheet.GetElement(m_column, m_itemID);

            if (string.IsNullOrEmpty(contributorValue))
            {
                // With blanks allowed, an empty cell counts as success and yields no condition.
                if (allowBlankItem)
                {
                    condition = null;
                    return true;
                }

                Error error = new Error(Strings.GetValue(StringResource.ItemCantBeBlank));
                error.RowName = m_itemID;
                error.ColumnName = m_column;
                error.SheetName = m_excelSheet.SheetName;
                AddNotification(error);
                return false;
            }

            // A cell that parses as a signed or unsigned decimal, such as "12" or "-3", is a bare
            // number rather than an expression and is reported as an invalid contributor value.
            int? signedValue = StringConversions.FromSignedDecimalToInt32(contributorValue);
            uint? unsignedValue = StringConversions.FromUnsignedDecimalToUInt32(contributorValue);
            if (signedValue != null || unsignedValue != null)
            {
                Error error = new Error(Strings.GetValue(StringResource.InvalidContributorValue));
                error.RowName = m_itemID;
                error.ColumnName = m_column;
                error.SheetName = m_excelSheet.SheetName;
                AddNotification(error);
                return false;
            }

            return ParseExpression(contributorValue, out condition);
        }

        private bool ParseExpression(string value, out ECondition expression)
        {
            bool wellFormed = RpnConditionBuilder.TryParseCondition(value, out expression);
            string message = null;

            // Only a null expression counts as a failure; the raw cell text is then attached to
            // the error as its detail.
            if (expression == null)
            {
                message = Strings.GetValue(StringResource.ExpressionParsingError);
            }


            if (message != null)
            {
                Error error = new Error(message, value);
                error.RowName = m_itemID;
                error.ColumnName = m_column;
                error.SheetName = m_excelSheet.SheetName;
                AddNotification(error);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Selects the contributors column to use for the compiling protocol.
        /// </summary>
        /// <param name="columns">List of candidate columns, one per protocol.</param>
        /// <param name="compilingProtocol">Protocol being compiled.</param>
        /// <param name="excelSheet">Sheet for which the column will be used.</param>
        /// <returns>Name of the contributor column, or NULL if no valid contributor columns were found.</returns>
        private string GetCorrectColumn(string[] columns, NetworkProtocol compilingProtocol, ExcelSheet excelSheet)
        {
            // The candidate array is positional: index 0 serves EcnetPacket and index 1 serves
            // MasterLinkFrame, so it needs at least two entries for those protocols.
            switch (compilingProtocol)
            {
                case NetworkProtocol.EcnetPacket:
                    return columns[0];
                case NetworkProtocol.MasterLinkFrame:
                    return columns[1];
                default:
                    // No single cell is at fault here, so the row and column are left blank and
                    // the candidate names are listed instead.
                    Error error = new Error(Strings.GetValue(StringResource.ProtocolNotHandledForWrongContributorReport), JoinNames(columns));
                    error.SheetName = excelSheet.SheetName;
                    error.ColumnName = "";
                    error.RowName = "";
                    AddNotification(error);
                    return null;
            }
        }
        /// <summary>
        /// Joins the names with "/": {"A","B","C"} gives "A/B/C", one name comes back unchanged,
        /// and an empty array gives "".
        /// </summary>
        private static string JoinNames(string[] names)
        {
            string allNames = "";
            string separator = "";

            foreach (string name in names)
            {
                allNames += separator + name;
                separator = "/";
            }

            return allNames;
        }
    }
}
