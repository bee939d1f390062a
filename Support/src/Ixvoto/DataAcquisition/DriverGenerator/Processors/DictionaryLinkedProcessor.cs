/*
 * Fills the dictionary-derived fields of one data-model object from its row in an Excel sheet. The
 * row is found by the data-model id, and the columns come from positions 2, 3 and 4 of the column
 * map. A translatable object gets a DictionaryEntry built from the description key and its index,
 * and the key's numeric part is checked against that index. A traceable object gets a ResourceId
 * resolved from the type-code column, but only when that column is mapped and present in the
 * sheet. Each failure adds an Error stamped with sheet, row and column, and Run returns false if
 * any step failed.
 */
using System;

using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Core = System.Runtime.CompilerServices;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class DictionaryLinkedProcessor : Processor
    {
        #region Private Constants

        /// <summary>
        /// Positions in the column map of the description-key, description-index and type-code
        /// column names.
        /// </summary>
        private const int CHasDictionary = 2;
        private const int CHasDictionaryKey = 3;
        private const int CHasTypeCode = 4;

        #endregion Private Constants

        public DictionaryLinkedProcessor(ExcelSheet sheet, 
            string dataModelId, IDictionaryLinked dictionaryLinked, string[] columnMap, DictionaryProcessor dictionaryProcessor, bool ignoreMissingProgressive)
        {
            m_columnMap = columnMap;
            m_sheet = sheet;
            m_dataModelId = dataModelId;
            m_dictionaryLinked = dictionaryLinked;
            m_dictionaryProcessor = dictionaryProcessor;
            m_ignoreMissingProgressive = ignoreMissingProgressive;
        }

        public bool Run()
        {
            // Steps are combined with &= rather than short-circuited, so every step runs and all
            // errors in the row are reported.
            bool wellFormed = true;

           

            if (m_dictionaryLinked is ITranslatableSpecification)
            {
                DictionaryEntry descEntry = new DictionaryEntry();
                wellFormed &= ProcessDescriptionDictionaryEntry(descEntry);
                wellFormed &= ProcessDescriptionDictionaryEntryIndex(descEntry);
                // The numeric-part check reads the Entry and Index set by the two preceding calls,
                // so it must run after them.
                wellFormed &= ProcessDescriptionNumericaPart(descEntry);

                (m_dictionaryLinked as ITranslatableSpecification).Description = descEntry;
            }

            // When no type-code column is mapped or the sheet lacks it, ResourceId is left as it
            // was.
            if ((m_dictionaryLinked is ITraceableSpecification) && TYPECODE_COLUMN != null && m_sheet.HasColumn(TYPECODE_COLUMN))
            {
                ResourceId resourceId = null;
                // A blank type code leaves resourceId null, and a proxy over null is still
                // assigned.
                wellFormed &= ProcessTypeCodeEntry(out resourceId);
                
                (m_dictionaryLinked as ITraceableSpecification).ResourceId = new ResourceIdProxy(resourceId);
            }
            return wellFormed;
        }

        private bool ProcessDescriptionDictionaryEntry(DictionaryEntry descriptionDictionaryEntry)
        {
            string description = m_sheet.GetElement(DESCRIPTION_COLUMN, m_dataModelId);
            // The helper returns an Error when the description fails its dictionary-key check and
            // null otherwise; on an error the entry's text is not set.
            Error error = CommonProcessors.IsDictionaryKey(description, m_dictionaryProcessor);

            if (error != null)
            {
                SetSpecifiedDataContext(error, DESCRIPTION_COLUMN);
                return false;
            }

            descriptionDictionaryEntry.Entry = description;

            return true;
        }

        private bool ProcessDescriptionDictionaryEntryIndex(DictionaryEntry descriptionDictionaryEntry)
        {
            string descriptionIndex = m_sheet.GetElement(DESCRIPTIONINDEX_COLUMN, m_dataModelId);
            TypeCodeIndex tmpIndex;
            
            // This step always reports success; whatever index comes back, possibly null, is
            // stored, and the next step checks it.
            CommonProcessors.GetDictionaryKeyIndex(descriptionIndex, out tmpIndex);
            descriptionDictionaryEntry.Index = tmpIndex;
            return true;
        }

        /// <summary>
        /// Make sure that the numerical part of the key is consistent with the description key indeces
        /// </summary>
        private bool ProcessDescriptionNumericaPart(DictionaryEntry descriptionDictionaryEntry)
        {
            // When missing progressive indexes are to be ignored, the consistency check is skipped
            // entirely.
            if (m_ignoreMissingProgressive)
            {
                return true; // If the flag is set, just exit
            }

            uint? numericaPart = StringHelper.GetDictionaryKeyNumericaPart(descriptionDictionaryEntry.Entry);

            // A key with no numeric part fails this step without adding a notification of its own.
            if (numericaPart == null)
            {
                return false;
            }
            else if (numericaPart >= 40000 && descriptionDictionaryEntry.Index == null)
            {
                SetSpecifiedDataContext(Strings.GetValue(StringResource.DictionaryKeysOutOfSynch), DESCRIPTION_COLUMN);
                return false;
            }
            return true;
        }

        private bool ProcessTypeCodeEntry(out ResourceId resourceId)
        {
            string typeCodeKey = m_sheet.GetElement(TYPECODE_COLUMN, m_dataModelId);

            // A blank or null type code is accepted and resolves to no resource id.
            if (String.IsNullOrEmpty(typeCodeKey))
            {
                resourceId = null;
                return true; // OK: allow TypeCode to be blank (or NULL)
            }

            bool wellFormed = CommonProcessors.ProcessTypeCode(typeCodeKey, m_dictionaryProcessor, out resourceId);
            if (!wellFormed)
            {
                SetSpecifiedDataContext(Strings.GetValue(StringResource.TypeCodeDoesNotExist), TYPECODE_COLUMN);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both overloads stamp the error with this row's data-model id, the given column and the
        /// sheet name, then add it to the notifications.
        /// </summary>
        private void SetSpecifiedDataContext(Error error, string currentColumn)
        {
            error.RowName = m_dataModelId;
            error.ColumnName = currentColumn;
            error.SheetName = m_sheet.SheetName;
            AddNotification(error);
        }

        private void SetSpecifiedDataContext(string errorMessage, string currentColumn)
        {
            Error error = new Error(errorMessage);
            SetSpecifiedDataContext(error, currentColumn);
        }

        #region Private Members

        string[] m_columnMap = null;
        ExcelSheet m_sheet = null;
        string m_dataModelId = null;
        IDictionaryLinked m_dictionaryLinked = null;
        DictionaryProcessor m_dictionaryProcessor = null;
        private bool m_ignoreMissingProgressive = false;

        #endregion Private Members

        #region Private Properties

        /// <summary>
        /// Column names are read from the map on each access, so the map must stay populated while
        /// the processor is used.
        /// </summary>
        private string DESCRIPTION_COLUMN
        {
            get { return m_columnMap[CHasDictionary]; }
        }
        private string DESCRIPTIONINDEX_COLUMN
        {
            get { return m_columnMap[CHasDictionaryKey]; }
        }

        private string TYPECODE_COLUMN
        {
            get { return m_columnMap[CHasTypeCode]; }
        }
        #endregion Private Properties

        
    }
}
