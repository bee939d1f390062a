using System;
using System.Collections.Generic;
using System.Text;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.BusinessObjects;
using System.Xml.Serialization;
using Ixvoto.Constants;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Proxies;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// This is a Static Class that helps to solve polymorphism in the Processors
    /// </summary>
    public static class CommonProcessors
    {
        #region Private Constants
        /// <summary>
        /// Defines the Beginning of a String where the value is passed as Dictionary keys (begins with VIS_)
        /// </summary>
        private const String OPEN_DICTIONARY_VIS_KEY = "VIS_";
        /// <summary>
        /// Defines the Beginning of a String where the value is passed as Dictionary keys (begins with FUN_)
        /// </summary>
        private const String OPEN_DICTIONARY_FUN_KEY = "FUN_";
        /// <summary>
        /// The Processor when it finds this word at the current possition 
        /// It will interpret the current possition as a unused one. 
        /// </summary>
        private const String SPECIAL_INSTRUCTION_FOR_NULL = "NONE";
        /// <summary>
        /// Defines the complete P04353 NULL SPECIAL_INSTRUCTION_FOR_NULL
        /// </summary>
        private const String PARAMSNULL = "Params(" + SPECIAL_INSTRUCTION_FOR_NULL + ")";
        /// <summary>
        /// Defines the complete P04353 instruction text
        /// </summary>
        private const String PARAMSCONT = "Params({0})";
        /// <summary>
        /// The Processor when it finds this word at the current possition 
        /// It will interpret the mapping as a special reversed one.  
        /// </summary>
        private const String SPECIAL_INSTRUCTION_FOR_SPECSTARTBIT = "SPECIALREV(";
        /// <summary>
        /// The Processor when it finds this word at the current possition 
        /// It will interpret the mapping as a reversed one. 
        /// </summary>
        private const String SPECIAL_INSTRUCTION_FOR_STARTBIT = "REV(";
        /// <summary>
        /// The Processor when it finds this word at the current possition 
        /// It will interpret the following value as the length of an array. 
        /// </summary>
        private const string SPECIAL_INSTRUCTION_FOR_CUT_AND_RESIZE = "XB(";
        /// <summary>
        /// This character is to split start and count bit
        /// </summary>
        private const char SPLIT_START_AND_COUNT_BIT = '-';
        /// <summary>
        /// This character is to split index also 
        /// </summary>
        private const char SPLIT_INDEX = ':';
        /// <summary>
        /// This character is to split multiple entry pathname
        /// </summary>
        private const char SPLIT_MULTIPLE_ENTRY_PATH_NAME = ';';
        /// <summary>
        /// The tlv completed
        /// </summary>
        private const String TLV_COMPLETED = "TLV";
        
        #endregion

        #region Public Constants
        /// <summary>
        /// Defines the Beginning of a Decompression bits by tool on the Excel file (column element 'used by' acquisition tools, the complete value will look like: "R100"). 
        /// This means that The P0435 Processors must start making a decompression of the value. 
        /// <note>
        /// This Decompression is only logical, is not physical. 
        /// </note>
        /// </summary>
        public const String BEGINNING = "S[";
        /// <summary>
        /// Defines the Closing of a Decompression bits by tool on the Excel file (column element 'used by' acquisition tools, the complete value will look like: "100]"). 
        /// This means that The P0435 Processors will finish the compression of the value. 
        /// <note>
        /// This Compression is only logical, is not physical. 
        /// </note>
        /// </summary>
        public const String CLOSING = "]";
        #endregion

        #region Private Static Field
        /// <summary>
        /// Used to split a String into many substrings based on a separator
        /// Separator char ;
        /// Count 1
        /// </summary>
        private static readonly char[] charArraySplitter = new char[] { ';' };

        private static readonly string[] trueValues = { "TRUE", "ENABLED", "YES" };

        private static readonly string[] falseValues = { "FALSE", "DISABLED", "NO", String.Empty };

        /// <summary>
        /// The array below use for mapping between ExcludeFrom field and Driver's Tool
        /// </summary>
        private static readonly Pair<String, Tool>[] ExcludeFrom_V3_16 = new Pair<string, Tool>[] 
        { 
            new Pair<string, Tool>("FacFileMgr",        Tool.FactoryTalkResourceMonitor) 
        };

        private static readonly Pair<String, Tool>[] ExcludeFrom_V4_1 = new Pair<string, Tool>[] 
        { 
            new Pair<string, Tool>("FacFileMgr",        Tool.FactoryTalkResourceMonitor),
            new Pair<string, Tool>("EngViewer",         Tool.DataSurveyor),
            new Pair<string, Tool>("Engineering",       Tool.AlarmPreviewer)
        };
        #endregion

        #region Public Static Methods

        #region IsDictionaryKey

        /// <summary>
        /// Check whether a string has the "VIS_" syntax and/or it is aand actual key in the Visualization Dictionary
        /// </summary>
        /// <param name="dictionaryKeyCandidate">The string to examine</param>
        /// <param name="dictionaryprocessor">An optional VisualizationDictionaryProcessor</param>
        /// <returns>Null if ok - otherwise an Error</returns>
        public static Error IsDictionaryKey(String dictionaryKeyCandidate, DictionaryProcessor dictionaryprocessor)
        {
            if (!StringHelper.HasDictionaryKeySyntax(dictionaryKeyCandidate))
                return new Error(ErrorMessageConstants.ERROR_KEY_OF_DICTIONARY_INCORRECT, dictionaryKeyCandidate);
            // The key is only checked against the dictionary when a processor is given. Without
            // one, a syntax check alone is enough.
            if (dictionaryprocessor != null && !dictionaryprocessor.HasKey(dictionaryKeyCandidate))
                return new Error(ErrorMessageConstants.KEY_IS_NOT_IN_TRANSLATION, dictionaryKeyCandidate);

            return null;
        }

        #endregion

        #region GetDictionaryKeyIndex

        /// <summary>
        /// Obtains  <typeparamref name="TypeCodeIndex"/> represenaing the key index
        /// </summary>
        /// <param name="dictionaryKeyIndexCandidate">A string to convert</param>
        /// <param name="index">The variable where to place the result</param>
        public static void GetDictionaryKeyIndex(String dictionaryKeyIndexCandidate, out TypeCodeIndex index)
        {
            index = null;
            // Null, empty or whitespace-only input leaves the index null.
            if (dictionaryKeyIndexCandidate != null)
            {
                String temp = dictionaryKeyIndexCandidate.Trim();
                if (!temp.Length.Equals(0))
                {
                    // A numeric index becomes an integer index. Any other text is kept as a string
                    // index, and the untrimmed original is passed along in that case.
                    Nullable<int> tempInt = StringConversions.FromSignedDecimalToInt32(temp);
                    if (tempInt.HasValue)
                        index = new TypeCodeIndex(tempInt.Value);
                    else
                        index = new TypeCodeIndex(dictionaryKeyIndexCandidate);
                }
            }
        }

        #endregion

        #region ProcessFilterElementsFromP04353

        /// <summary>
        /// Process the Settings of P04353
        /// </summary>
        /// <param name="element">The word that define the position map</param>
        /// <param name="reverse">Indicate if the mapping must be a reversed operation or not (out parameter)</param>
        /// <param name="specialReverse">Indicate if the mapping must be a special reversed operation or not (out parameter)</param>
        /// <param name="startBit">Indicate if the mapping must be cropped at a certain start position (out parameter)</param>
        /// <param name="bitCount">Indicate if the mapping must be cropped at a certain finish position (out parameter)</param>
        /// <returns>Null if Ok | Otherwise an Error</returns>
        public static Error ProcessFilterElementsFromP04353(String element, out bool reverse, out bool specialReverse, out UInt32 startBit, out UInt32 bitCount)
        {
            return ProcessFilterElements(element, out reverse, out specialReverse, out startBit, out bitCount, true);
        }

        #endregion

        #region ProcessFilterElementsFromP04354

        /// <summary>
        /// Process the Settings of P04354
        /// </summary>
        /// <param name="element">The word that define the position map</param>
        /// <param name="reverse">Indicate if the mapping must be a reversed operation or not (out parameter)</param>
        /// <param name="specialReverse">Indicate if the mapping must be a special reversed operation or not (out parameter)</param>
        /// <param name="startBit">Indicate if the mapping must be cropped at a certain start position (out parameter)</param>
        /// <param name="bitCount">Indicate if the mapping must be cropped at a certain finish position (out parameter)</param>
        /// <returns>Null if Ok | Otherwise an Error</returns>
        public static Error ProcessFilterElementsFromP04354(String element, out bool reverse, out bool specialReverse, out UInt32 startBit, out UInt32 bitCount)
        {
            return ProcessFilterElements(element, out reverse, out specialReverse, out startBit, out bitCount, false);
        }

        #endregion

        #region ProcessFilterElementsAsArray

        /// <summary>
        /// Process the FilterElement but only when is MokaArray
        /// </summary>
        /// <param name="element">The Moka instruction with the definition</param>
        /// <returns>Null if something fails - Otherwise the length of the Moka Array</returns>
        public static UInt32? ProcessFilterElementsAsArray(String element)
        {
            UInt32? length = null; //Default value when error is stop 
            // If the XB( prefix and the closing parenthesis are not found as required, the result
            // is null, and callers read that as "not an array".
            element = StringHelper.ConditionalChop(element, SPECIAL_INSTRUCTION_FOR_CUT_AND_RESIZE, StringHelper.STRING_CLOSING_PARENTHESIS);
            if (element != null)
                length = StringConversions.ToUInt32(element);
            return length;
        }

        #endregion

        #region ProcessTrueFalseField

        /// <summary>
        /// Converts a True/False From Legacy form to Property form
        /// </summary>
        /// <param name="element">The String to convert</param>
        /// <param name="trueFalse">The variable that will host the converted True/False</param>
        /// <returns>Error if something goes wrong - Otherwise it will be null</returns>
        public static Error ProcessTrueFalseField(String element, out bool trueFalse)
        {

            // The match is exact and case-sensitive: "True" or "yes" does not match. The empty
            // string counts as false.
            foreach (string item in trueValues)
            {
                if (item == element)
                {
                    trueFalse = true;
                    return null;
                }
            }

            foreach (string item in falseValues)
            {
                if (item == element)
                {
                    trueFalse = false;
                    return null;
                }
            }

            // For unrecognised input, the out value is false and an error is returned.
            trueFalse = false;
            return new Error(ErrorMessageConstants.ERROR_ENABLE_DISABLE_SYNTAX_NOT_CORRECT, element);
        }

        #endregion

        #region ProcessParameterLegacyFormatValue

        /// <summary>
        /// Converts a Value in Legacy form to a Property form
        /// </summary>
        /// <param name="dataValue">A <typeparamref name="DataValue"/> object whose value you want to modify</param>
        /// <param name="oldFormatValue">The value to assign.</param>
        /// <returns>Null if ok - Otherwise the error</returns>
        public static Error ProcessParameterLegacyFormatValue(DataValue dataValue, int oldFormatValue)
        {
            // Only Boolean and Numeric values can take a legacy integer. Every other type is
            // reported by name.
            switch (dataValue.DataValueType)
            {
                case DataValueType.Boolean:
                    return SetValueOfDataValue_Boolean(dataValue as BooleanDataValue, oldFormatValue);
                case DataValueType.Numeric:
                    return SetValueOfDataValue_Numeric(dataValue as NumericDataValue, oldFormatValue);
                default:
                    return new Error(ErrorMessageConstants.CANT_CONVERT_VALUE_CONTACT_DEVELOPMENT, dataValue.DataValueType.ToString());
            }
        }

        #endregion

        #region GenerateUnambigousLabelsAndVisibilityLevel

        /// <summary>
        /// Generates the unambigous labels and visibility level.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="indexColum">The index colum.</param>
        /// <param name="labelsOutput">The labels output.</param>
        /// <param name="visibilityOutput">The visibility output.</param>
        /// <returns>Null if ok - Otherwise the error</returns>
        public static Error GenerateUnambigousLabelsAndVisibilityLevel(ExcelSheet sheet, String indexColum, out String labelsOutput, out String visibilityOutput)
        {
            labelsOutput = String.Empty;
            visibilityOutput = String.Empty;
            List<String> indexes = sheet.GetIndexerColumn();
            List<String> sortedLables = new List<String>();
            Dictionary<String, String> unsortedlables = new Dictionary<String, String>();
            Dictionary<String, Object> internalkeys = new Dictionary<String, Object>();
            List<String> parserLabonly = new List<String>();

            // The first time a menu label appears, it is kept as it is and enabled. The second
            // time, an NLS substitute is added and the original is flagged for clearing. The third
            // time, a block substitute is added. A fourth occurrence cannot be made unique and is
            // reported as an error.
            foreach (String index in indexes)
            {
                String mp = sheet.GetElement(ExcelSheetConstants.COLUMN_MENU_PARAMETER, index);
                if (!internalkeys.ContainsKey(mp))
                {
                    sortedLables.Add(mp);
                    internalkeys.Add(mp, null);
                    unsortedlables.Add(mp, StringConstants.ENABLED);
                    continue;
                }
                // This is an Ambigous Menu Label.. let's see if is already created the Substitute Applied for Menu Label 
                String nlsmp = StringConstants.NLS_AMBIGOUS_ALREADY_ASSIGN + mp;
                if (!internalkeys.ContainsKey(nlsmp))
                {
                    sortedLables.Add(nlsmp);
                    internalkeys.Add(nlsmp, null);
                    unsortedlables.Add(nlsmp, String.Format(StringConstants.DISABLED_BY_USER_OR_CONSIDER_BY_TWIDO, mp));
                    parserLabonly.Add(mp);
                    continue;
                }
                // The Substitute Name has been already parse... so we can use one substitute diferente
                String bmp = StringConstants.BLOCK_AMBIGOUS_ALREADY_ASSIGN + mp;
                if (!internalkeys.ContainsKey(bmp))
                {
                    sortedLables.Add(bmp);
                    internalkeys.Add(bmp, null);
                    unsortedlables.Add(bmp, StringConstants.DISABLED_AMBIGOUS_TECHNICAL_NLS_ALREADY_CONSIDERED);
                    continue;
                }
                Error ambigous = new Error(ErrorMessageConstants.ERROR_EXCEL_COULDNT_BUILD_UNAMBIGOS_MP_LABEL, mp);
                ambigous.SheetName = sheet.SheetName;
                ambigous.ColumnName = ExcelSheetConstants.COLUMN_MENU_PARAMETER;
                ambigous.RowName = index;
                return ambigous;
            }
            #region Parse Non still Parser input
            // Labels that were found to be ambiguous get an empty visibility. The order is kept,
            // so labels and visibility still line up position by position.
            foreach (String item in parserLabonly)
            {
                if (!unsortedlables.ContainsKey(item))
                {
                    Error missing = new Error(ErrorMessageConstants.MENU_PARAMETER_LABEL_NOT_FOUND);
                    missing.SheetName = sheet.SheetName;
                    missing.ColumnName = ExcelSheetConstants.COLUMN_MENU_PARAMETER;
                    missing.RowName = item;
                    return missing;
                }
                unsortedlables[item] = string.Empty;
            }
            #endregion
            #region Generate Output
            // Both outputs list one pipe-terminated entry per distinct label, in order of first
            // appearance, so index i of each refers to the same label.
            foreach (String key in sortedLables)
            {
                labelsOutput = labelsOutput + key + StringConstants.PIPE;
                visibilityOutput = visibilityOutput + unsortedlables[key] + StringConstants.PIPE;
            }
            #endregion
            return null;
        }

        #endregion

        #region GenerateParametersStrings

        /// <summary>
        /// Generates the parameters strings.
        /// </summary>
        /// <param name="pmSheet">The pm sheet.</param>
        /// <param name="descriptionColumn">The description column.</param>
        /// <param name="progressiveColumn">The progressive column.</param>
        /// <param name="language">The language.</param>
        /// <param name="dp">The dp.</param>
        /// <param name="returnValue">The return value.</param>
        /// <returns>Null if ok - Otherwise the error</returns>
        public static Error GenerateParametersStrings(ExcelSheet pmSheet, String descriptionColumn,
            String progressiveColumn, String language, DictionaryProcessor dp, out String returnValue)
        {
            returnValue = String.Empty;
            List<String> pmIndexes = pmSheet.GetIndexerColumn();

            foreach (String pmIndex in pmIndexes)
            {
                String description = pmSheet.GetElement(descriptionColumn, pmIndex);
                String progressive = pmSheet.GetElement(progressiveColumn, pmIndex);
                // A null translation stops the whole build and reports the description cell of
                // that row.
                String value = dp.GetString(description, language);
                if (value == null)
                {
                    Error result15 = new Error(ErrorMessageConstants.KEY_IS_NOT_IN_TRANSLATION, description);
                    result15.SheetName = pmSheet.SheetName;
                    result15.ColumnName = descriptionColumn;
                    result15.RowName = pmIndex;
                    return result15;
                }
                // The translated text is used as a format string, and the progressive value is
                // placed into its {0} slot. Each row is written as "index:text|".
                returnValue = returnValue + pmIndex + ExcelSheetConstants.COLON + String.Format(value, progressive) + ExcelSheetConstants.PIPE;
            }
            return null;
        }

        #endregion

        #region GenerateUnambigousTypeCodeColumn

        /// <summary>
        /// Generates the unambigous type code column.
        /// </summary>
        /// <param name="sheets">The sheets.</param>
        /// <param name="typeCodeColumn">Typecode column variables.</param>
        /// <param name="descriptionColumn">Typecode description variables.</param>
        /// <param name="progressiveColumn">Typecode progressive variables.</param>
        /// <param name="typeColumn">Type column variables.</param>
        /// <param name="skipTypes">The skiptype variables.</param>
        /// <param name="returnValue">The return string output.</param>
        /// <remarks>The skiptype variables are used to skip some types in source excel file which are not to be parsed.</remarks>
        public static Error GenerateUnambigousTypeCodeColumn(List<ExcelSheet> sheets, String typeCodeColumn, String descriptionColumn,
            String progressiveColumn, String typeColumn, Dictionary<String, Object> skipTypes, out String returnValue)
        {
            returnValue = String.Empty;
            List<DummyResource> resourcesList = new List<DummyResource>();

            foreach (ExcelSheet sheet in sheets)
            {
                List<String> indexes = sheet.GetIndexerColumn();
                foreach (String index in indexes)
                {
                    String type;
                    type = sheet.GetElement(typeColumn, index);
                    if (skipTypes.ContainsKey(type))
                    {
                        // A null placeholder keeps the list aligned with the sheet rows. The
                        // output later writes an empty slot followed by a pipe for each skipped
                        // row.
                        resourcesList.Add(null);
                        continue;
                    }
                    bool success = true;
                    DummyResource resource = new DummyResource();
                    String typeCode = sheet.GetElement(typeCodeColumn, index);
                    ResourceId id = null;


                    // With no type code cell, a "description-progressive" text is parsed instead.
                    // The result becomes the description, and the real code is generated later by
                    // GenerateUnambigousTypeCodes.
                    if (String.IsNullOrEmpty(typeCode))
                    {
                        typeCode = sheet.GetElement(descriptionColumn, index);
                        typeCode += StringConstants.HYPHEN;
                        typeCode += sheet.GetElement(progressiveColumn, index);
                        success = ProcessTypeCode(typeCode, null, out id);
                        if (success)
                        {
                            resource.Description = new DictionaryEntry();
                            resource.Description.Entry = id.TypeCode;
                            resource.Description.Index = id.Index;
                        }
                    }
                    else
                    {
                        success = ProcessTypeCode(typeCode, null, out id);
                        if (success)
                            resource.ResourceId = new ResourceIdProxy(id);

                    }
                    if (!success)
                    {
                        Error result15 = new Error(ErrorMessageConstants.ERROR_TYPECODE_SYNTAX_NOT_CORRECT, typeCode);
                        result15.SheetName = sheet.SheetName;
                        result15.ColumnName = typeCodeColumn;
                        result15.RowName = index;
                        return result15;
                    }
                    resourcesList.Add(resource);
                }
            }
            // Duplicate explicit codes are refused here (allowDuplicateTypeCodes is false), so
            // every output row ends up with a distinct code.
            Error result = GenerateUnambigousTypeCodes(resourcesList, false);
            if (result == null)
            {
                // Ok, they are uniqe... let's give them the Typecode form.. 
                FastStringBuilder returnString = new FastStringBuilder();
                foreach (DummyResource resource in resourcesList)
                {
                    // After a successful uniqueness pass, every non-null resource has a
                    // ResourceId, either explicit or generated, so it can be written here.
                    if (resource != null) returnString.Append(resource.ResourceId.ResourceId.ToString());
                    returnString.Append(StringConstants.PIPE);
                }
                returnValue = returnString.ToString();
            }
            return result;
        }

        #endregion

        #region GenerateUnambigousTypeCodes

        /// <summary>
        /// Generates the unambigous type codes.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="allowDuplicateTypeCodes">if set to <c>true</c> [allow duplicate type codes].</param>
        /// <returns>Null if ok - Otherwise the error</returns>
        public static Error GenerateUnambigousTypeCodes<T>(List<T> source, bool allowDuplicateTypeCodes)
            where T : ITraceableSpecification, ITranslatableSpecification, IDataModelCommonProperties
        {
            // The first pass reserves every explicit type code. This stops a generated code from
            // taking a string that a later row supplies explicitly.
            Dictionary<String, Object> actualTypeCodes = new Dictionary<String, Object>();

            #region Refused Duplicate TypeCode with Tiebreaker = null Tries
            foreach (T specification in source)
            {
                if (specification == null) continue; // This value was not provided.. so it wont be consider to unambigous    
                if (specification.ResourceId == null || specification.ResourceId.ResourceId == null) continue; // No TypeCode provided yet, it will be generated below
                ResourceId rTIL = specification.ResourceId.ResourceId;
                String rTILString = rTIL.ToString();
                if (actualTypeCodes.ContainsKey(rTILString))
                {
                    // With duplicates allowed, the repeated code is left on its specification, and
                    // it is still reserved only once.
                    if (allowDuplicateTypeCodes) continue;
                    return new Error(ErrorMessageConstants.ERROR_TYPECODE_IS_AMBIGOUS, rTILString);
                }
                actualTypeCodes.Add(rTILString, null);
            }
            #endregion

            // The second pass assigns codes only to entries that have none yet, and builds each
            // one from their description entry and index.
            foreach (T specification in source)
            {
                if (specification == null) continue; // This value was not provided.. so it wont be consider by the LOGIC    
                if (specification.ResourceId != null && specification.ResourceId.ResourceId != null) continue; // Already Translated TypeCode = We cannot considered that go wrong. 
                if (specification.Description == null)
                    return new Error(ErrorMessageConstants.SPECIFICATION_DESCRIPTION_CANT_BE_NULL) { RowName = specification.Id.ToString() };
                ResourceId resource = new ResourceId(specification.Description.Entry, specification.Description.Index);
                String resourceString = resource.ToString();
                // Tiebreakers are tried from 1 upward until the generated string is not yet taken.
                // Each new try is built from the same entry and index, only the tiebreaker
                // changes.
                while (actualTypeCodes.ContainsKey(resourceString))
                {
                    int tiebreaker = 1;
                    if (resource.Tiebreaker.HasValue)
                        tiebreaker = resource.Tiebreaker.Value + 1;
                    resource = new ResourceId(specification.Description.Entry, tiebreaker, specification.Description.Index);
                    resourceString = resource.ToString();
                }
                // Each generated code is reserved at once, so two descriptions with the same entry
                // and index get different tiebreakers in list order.
                actualTypeCodes.Add(resourceString, null);
                specification.ResourceId = new ResourceIdProxy(resource);
            }
            return null;
        }

        #endregion

        #region ProcessTypeCode

        /// <summary>
        /// Parse a TypeCode from a string and then must set the fields of the passed resourceId object with the converted value. 
        /// </summary>
        /// <param name="typeCodeCandidate">The type code candidate for this processor.</param>
        /// <param name="dictionaryProcessor">An optional dictionary processor used to check the key.</param>
        /// <param name="resourceId">The property on a business object which receives the undecoded type code.</param>
        /// <returns>True if success, otherwise false.</returns>
        public static bool ProcessTypeCode(String typeCodeCandidate, DictionaryProcessor dictionaryProcessor, out ResourceId resourceId)
        {

            resourceId = null;
            Nullable<int> instance = null;
            TypeCodeIndex index = null;
            string typeCode = null;
            // The string is split only at the first '-', so the whole tail becomes the index. For
            // example, "VIS_A:2-3-x" gives the index "3-x" and the head "VIS_A:2".
            String[] istring = typeCodeCandidate.Split(new char[] { SPLIT_START_AND_COUNT_BIT }, 2);
            if (istring.Length > 1)
                GetDictionaryKeyIndex(istring[1], out index);


            // The head may hold one ":instance" part. A second colon or a non-numeric instance is
            // rejected.
            istring = istring[0].Split(SPLIT_INDEX);
            if (istring.Length > 1)
            {
                instance = StringConversions.FromSignedDecimalToInt32(istring[1]);
                if (istring.Length > 2 || !instance.HasValue)
                    return false;
            }
            if (IsDictionaryKey(istring[0], dictionaryProcessor) != null)
            {
                return false;
            }
            typeCode = istring[0];
            resourceId = new ResourceId(typeCode, instance, index);
            return true;
        }

        #endregion

        #region ProcessToolCompatibility

        /// <summary>
        /// Get the value from MessageServerToolsList column and the set proper CompitableWith property
        /// </summary>
        /// <param name="compatible">The Class whose property will be set</param>
        /// <param name="sheet">The ExcelSheet where the field will be read</param>
        /// <param name="id">The key row that will be sorted</param>
        /// <param name="p0435Version">The version of P0435 which supports this file</param>
        /// <remarks>
        /// EngViewer
        /// FacFileMgr
        /// Engineering
        /// </remarks>
        /// <returns>Null if all is fine - otherwise a Notification</returns>
        public static Notification ProcessToolCompatibility(IToolCompatible compatible, ExcelSheet sheet, String id, P0435Version p0435Version)
        {
            // Compatibility starts as all tools, and each listed exclusion clears that tool's bit.
            compatible.CompatibleWith = Tool.All;

            String ignoreProcessTools_string = P0435Translator.GetColumns(P0435Functions.COLUMN_4_EXCLUDE_FROM, p0435Version);

            // A missing exclude column only produces a warning. The compatibility stays at all
            // tools.
            if (!sheet.HasColumn(ignoreProcessTools_string))
            {
                Warning re = new Warning(ErrorMessageConstants.WARNING_YOUR_COLUMN_DONT_EXIST);
                re.SheetName = sheet.SheetName;
                re.ColumnName = ignoreProcessTools_string;
                re.RowName = id;
                return re;
            }

            string ignoreProcessTools = sheet.GetElement(ignoreProcessTools_string, id);
            ignoreProcessTools = ignoreProcessTools.Trim();

            if (String.IsNullOrEmpty(ignoreProcessTools))
                return null;
            // Entries are separated by ';', and empty ones are dropped. Names are matched exactly
            // against the table for the given version.
            String[] tempIgnoreProcessTools = ignoreProcessTools.Split(charArraySplitter, StringSplitOptions.RemoveEmptyEntries);
            Pair<String, Tool>[] ExcludeFrom = null;

            switch (p0435Version)
            {
                case P0435Version.V3_16:
                    {
                        ExcludeFrom = ExcludeFrom_V3_16;
                        break;
                    }
                case P0435Version.V4_1:
                    {
                        ExcludeFrom = ExcludeFrom_V4_1;
                        break;
                    }
                default:
                    return new Error(ErrorMessageConstants.INTERNAL_ERROR, ErrorMessageConstants.THIS_INSTANCE_DIDNOT_PROCESS);
            }

            foreach (String item in tempIgnoreProcessTools)
            {
                Boolean dirty = false;
                foreach (Pair<String, Tool> pair in ExcludeFrom)
                {
                    if (pair.FirstItem == item)
                    {
                        dirty = true;
                        // Listing the same tool twice has no further effect, because clearing a
                        // flag that is already cleared changes nothing.
                        compatible.CompatibleWith &= ~pair.SecondItem;
                        break;
                    }
                }
                // An unknown tool name stops processing. Exclusions applied before it in the list
                // stay applied.
                if (!dirty)
                {
                    Error result16 = new Error(ErrorMessageConstants.KEY_IS_NOT_IN_TRANSLATION, item);
                    result16.SheetName = sheet.SheetName;
                    result16.ColumnName = ignoreProcessTools_string;
                    result16.RowName = id;
                    return result16;
                }
            }
            return null;
        }

        #endregion

        #region ValueDictionaryLooksUp

         /// <summary>
        /// Gets the value dictionary looks up.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sheet">The sheet.</param>
        /// <param name="specification">The specification.</param>
        /// <param name="p0435Version">The version of P0435 which supports this file</param>
        /// <param name="dictionaryProcessor">The dictionary processor.</param>
        /// <returns>Null if ok - Otherwise the notification</returns>
        public static Notification GetValueDictionaryLookup<T>(ExcelSheet sheet, T specification,P0435Version p0435Version, DictionaryProcessor dictionaryProcessor) where T : IValueLookup, IDataModelCommonProperties
        {
            switch (p0435Version)
            {
                case P0435Version.V3_16:
                    {
                        // The two versions differ only in the separator between value and text:
                        // V4_1 needs " : " with spaces around the colon.
                        return GetValueDictionaryLookup(sheet, specification, ExcelSheetConstants.COLON,dictionaryProcessor);
                    }
                case P0435Version.V4_1:
                    {
                        return GetValueDictionaryLookup(sheet, specification, " : ", dictionaryProcessor);
                    }
                default:
                    return new Error(ErrorMessageConstants.INTERNAL_ERROR);
            }
        }

        /// <summary>
        /// Gets the value dictionary looks up.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sheet">The sheet.</param>
        /// <param name="specification">The specification.</param>
        /// <param name="splitterSymbol">The splitter symbol.</param>
        /// <param name="dictionaryProcessor">The dictionary processor.</param>
        /// <returns>Null if ok - Otherwise the notification</returns>
        public static Notification GetValueDictionaryLookup<T>(ExcelSheet sheet, T specification, string splitterSymbol, DictionaryProcessor dictionaryProcessor) where T : IValueLookup, IDataModelCommonProperties
        {
            Error error = null;
            String element = sheet.GetElement(ExcelSheetConstants.COLUMN_HMI_EXPORT_VALUTRANSLATE, specification.Id.ToString());
            if (!String.IsNullOrEmpty(element))
            {
                // Each ';'-separated entry is "number<sep>text". The first bad entry stops the
                // loop and is reported against this row's cell.
                String[] allpackages = element.Split(charArraySplitter);
                SerializableDictionary<DataValue, DictionaryEntry> valueTranslate = new SerializableDictionary<DataValue, DictionaryEntry>();
                foreach (String item in allpackages)
                {
                    Int32 indexOfSplitter = item.IndexOf(splitterSymbol);
                    if (indexOfSplitter == -1)
                    {
                        error = new Error(string.Format(ErrorMessageConstants.MAKE_SURE_CHARACTER_SEPARATOR_IS_VALID, splitterSymbol));
                        break;
                    }
                    String[] parsePackage = new String[2];
                    parsePackage[0] = StringHelper.Left(item, indexOfSplitter).Trim();
                    parsePackage[1] = StringHelper.Right(item, item.Length - indexOfSplitter - splitterSymbol.Length).Trim();

                    // The raw key must be an Int32. For Boolean values any non-zero number means
                    // true, so "1" and "2" map to the same key.
                    Nullable<Int32> numericInt32Value = StringConversions.ToInt32(parsePackage[0]);
                    if (numericInt32Value == null || parsePackage.Length < 2)
                    {
                        error = new Error(ErrorMessageConstants.CANT_SPLIT_EACH_VALID_PAIR_BY_SEMILCOLON);
                        break;
                    }

                    // convert value to dataValue.
                    DataValue value = specification.GetEmptyDataValue(null);


                    switch (value.DataValueType)
                    {
                        case DataValueType.Boolean:
                            {
                                if (numericInt32Value.Value == 0)
                                {
                                    value.SetValue<Boolean>(false);
                                }
                                else
                                {
                                    value.SetValue<Boolean>(true);
                                }
                                break;
                            }
                        case DataValueType.Numeric:
                            {
                                // Scaled numeric types are refused because a raw integer key would
                                // not line up with their value.
                                if (((NumericDataValue)value).PowerOfTen != 0)
                                {
                                    error = new Error(ErrorMessageConstants.RAW_VALUE_TRANSLATION_CANT_WORK_WITH_THIS_TP);
                                }
                                else
                                {
                                    value.SetValue<Decimal>(numericInt32Value.Value);
                                }
                                break;
                            }
                        case DataValueType.Memory:
                        default:
                            {
                                error = new Error(ErrorMessageConstants.CONVERT_CORRECT_FORMAT_VALUE);
                                break;
                            }
                    }

                    if (error != null)
                        break;

                    DictionaryEntry valueDictionaryEntry = null;
                    // The text may be a dictionary key on its own, a "key-index" pair, or a memory
                    // code. Anything else is a type code syntax error.
                    if (IsDictionaryKey(parsePackage[1], dictionaryProcessor) == null)
                    {
                        valueDictionaryEntry = new DictionaryEntry(parsePackage[1], null);
                    }
                    else
                    {
                        String[] parseDictionary = parsePackage[1].Split('-');
                        if (parseDictionary.Length == 2 && IsDictionaryKey(parseDictionary[0], dictionaryProcessor) == null)
                        {
                            TypeCodeIndex keyIndex;
                            GetDictionaryKeyIndex(parseDictionary[1], out keyIndex);
                            valueDictionaryEntry = new DictionaryEntry(parseDictionary[0], keyIndex);
                        }
                        else
                        {
                            String memorySectionPath = StringHelper.FromCodeToMemory(parsePackage[1]);
                            if (memorySectionPath != null)
                            {
                                TypeCodeIndex memoryIndex;
                                GetDictionaryKeyIndex(memorySectionPath, out memoryIndex);
                                valueDictionaryEntry = new DictionaryEntry(DataDictionaryConstants.MEMORY, memoryIndex);
                            }
                            else
                            {
                                error = new Error(ErrorMessageConstants.ERROR_TYPECODE_SYNTAX_NOT_CORRECT, parsePackage[1]);
                                break;
                            }
                        }

                    }
                    // A duplicate value records an error, but the loop carries on to later
                    // entries. The last error found is the one reported.
                    if (valueTranslate.ContainsKey(value))
                    {
                        error = new Error(ErrorMessageConstants.THERE_IS_DUPLICATE_VALUE, numericInt32Value.ToString());
                    }
                    else
                    {
                        valueTranslate.Add(value, valueDictionaryEntry);
                    }
                }
                // The lookup is assigned even when an error stopped the loop, so it holds the
                // pairs that were parsed before the failure.
                specification.ValueLookup = valueTranslate;
            }

            if (error != null)
            {
                error.SheetName = sheet.SheetName;
                error.ColumnName = ExcelSheetConstants.COLUMN_HMI_EXPORT_VALUTRANSLATE;
                error.RowName = specification.Id.ToString();
            }

            return error;
        }

        #endregion 

        #endregion

        #region Private Static Methods

        #region SetValueOfDataValue_Boolean

        /// <summary>
        /// Updates the specified Boolean DataValue with an Integer using the rules from Legacy EIO files. 
        /// </summary>
        /// <param name="dataValue">The Boolean DataValue to modify</param>
        /// <param name="value">The integer to use as the value in legacy terms: 0 = Off, 1 = On.</param>
        /// <returns>Null if ok - Otherwise the error</returns>
        private static Error SetValueOfDataValue_Boolean(BooleanDataValue dataValue, Int32 value)
        {
            // Only 0 and 1 are accepted; any other integer is an error.
            if (value == 0)
            {
                dataValue.SetValue(false);
                return null;
            }
            if (value == 1)
            {
                dataValue.SetValue(true);
                return null;
            }
            return new Error(ErrorMessageConstants.CANT_CONVERT_VALUE_CONTACT_DEVELOPMENT);
        }

        #endregion

        #region SetValueOfDataValue_Numeric

        /// <summary>
        /// Updates the value of a NumericDataValue with the integer using the rules from Legacy EIO files.
        /// </summary>
        /// <param name="dataValue">The DataValue to modify.</param>
        /// <param name="value">The value to assign.</param>
        /// <returns>Null if ok - Otherwise the error</returns>
        private static Error SetValueOfDataValue_Numeric(NumericDataValue dataValue, int value)
        {
            // A negative legacy value is refused for unsigned targets before any conversion is
            // tried.
            if (value < 0 && !dataValue.HasSign)
                return new Error(ErrorMessageConstants.CANT_CONVERT_UNSIGNED_VALUE);

            // The scale is cleared while the integer is parsed, so the legacy number is read as it
            // stands, and then the scale is put back. If parsing fails, the method returns before
            // the restore, and PowerOfTen stays 0.
            SByte oldPow = dataValue.PowerOfTen;
            dataValue.PowerOfTen = 0;

            if (!ValueFormatter.FromText(dataValue, dataValue.DataValueType, value.ToString()))
                return new Error(ErrorMessageConstants.INCOMPATIBLE_NUMERIC_VALUE);

            dataValue.PowerOfTen = oldPow;
            return null;
        }

        #endregion

        #region GetReferenceTypeCode
        /// <summary>
        /// Builds the reference form of a TypeCode (TypeCode followed by its index, if any).
        /// </summary>
        private static String GetReferenceTypeCode(ResourceId orginalTipeCode)
        {
            String returnValue = orginalTipeCode.TypeCode;
            // For example, a TypeCode "VIS_A" with index 3 gives "VIS_A-3".
            if (orginalTipeCode.Index != null) returnValue += StringConstants.HYPHEN + orginalTipeCode.Index.Value;
            return returnValue;
        } 
        #endregion

        #region ProcessFilterElements

        /// <summary>
        /// Process the generic FilterElement. 
        /// </summary>
        /// <param name="element">The element to be process</param>
        /// <param name="reverse">This is the out value boolean variable</param>
        /// <param name="specialReverse">This is the out value special-boolean variable</param>
        /// <param name="startBit">This is the out value startBit variable (the begining of the chop)</param>
        /// <param name="bitCount">This is the out value bitCount variable (the value of the chop)</param>
        /// <param name="useOff">Indicates if the element must begin with the TLV prefix, whose second part is processed</param>
        /// <remarks>
        /// This is not a POLIMORPHIC METHOD, it works to process P4353 for  TLVp, TLVa, TLVm TLVr) and P4354 (TLVh, TLVd)
        /// </remarks>
        /// <returns>An error if the element if fails - Otherwise null. </returns>
        private static Error ProcessFilterElements(String element, out bool reverse, out bool specialReverse, out UInt32 startBit, out UInt32 bitCount, bool useOff)
        {
            reverse = false;
            specialReverse = false;
            startBit = 0;
            bitCount = 0;
            // "REV(" is tested before "SPECIALREV(". Neither prefix contains the other at position
            // 0, so only one of them is stripped per call, unless the text carries both in
            // sequence ("REV(SPECIALREV(...").
            if (element.StartsWith(SPECIAL_INSTRUCTION_FOR_STARTBIT))
            {
                reverse = true;
                element = element.Remove(0, SPECIAL_INSTRUCTION_FOR_STARTBIT.Length);
            }
            if (element.StartsWith(SPECIAL_INSTRUCTION_FOR_SPECSTARTBIT))
            {
                specialReverse = true;
                element = element.Remove(0, SPECIAL_INSTRUCTION_FOR_SPECSTARTBIT.Length);
            }

            // This rejects the "REV(SPECIALREV(" sequence, which would otherwise set both flags.
            if (specialReverse && reverse)
            {
                Error check = new Error(ErrorMessageConstants.REVERSE_AND_SPECIALREVERSE_NOT_SIMULTANEOUS);
                return check;
            }
            // P04353 elements must start with "TLV&"; P04354 elements skip this check and are
            // parsed directly.
            if(useOff)
            {
                if (!element.StartsWith(TLV_COMPLETED + StringConstants.AMPERSAND))
                {
                    Error check = new Error(ErrorMessageConstants.CANT_SPLIT_EACH_VALID_PAIR_BY_SEMILCOLON);
                    return check;
                }
                String[] splitst = element.Split('&');
                if (splitst.Length < 2)
                {
                    Error check = new Error(ErrorMessageConstants.CANT_SPLIT_EACH_VALID_PAIR_BY_SEMILCOLON);
                    return check;
                }
                element = splitst[1];
            }
            // Everything from the first ')' on is cut, so "XB(4)" becomes "XB(4" and a plain mask
            // such as "255)" becomes "255" before it is parsed.
            element = element.Split(')')[0];
            // An array length is given in bytes and turned into bits: "XB(4" gives startBit 0 and
            // bitCount 32. Anything that is not an XB instruction falls through to the mask parse.
            Nullable<UInt32> resulttemp = ProcessFilterElementsAsArray(element);
            if (resulttemp != null)
            {
                startBit = 0;
                // A byte length above 536870911 wraps the UInt32 product when multiplied by 8,
                // because the method does not check for overflow.
                bitCount = resulttemp.Value * 8;
                return null;
            }
            
            return ProcessCommaField(element, out startBit, out bitCount);
        }

        #endregion

        #region ProcessCommaField

        /// <summary>
        /// Converts a mask provided to the 'TLVp' ResourceFilter process element into the first bit and the length in bits of the range.
        /// </summary>
        /// <param name="element">The element to be process</param>
        /// <param name="startBit">Output parameter for the 'first bit of the range'</param>
        /// <param name="bitCount">Output parameter for the length in bits of the range.</param>
        /// <returns>An error if something is wrong - otherwise null</returns>       
        private static Error ProcessCommaField(String element, out UInt32 startBit, out UInt32 bitCount)
        {
            startBit = 0;
            bitCount = 0;
            Nullable<UInt32> resultMaskProcess = StringConversions.ToUInt32(element);
            if (!resultMaskProcess.HasValue)
                return new Error(ErrorMessageConstants.VALUE_RANGES_SYNTAX_NOT_CORRECT);
            UInt32 mask = resultMaskProcess.Value;
            // A null result means the mask could not be reduced to a single start and count, and
            // that is reported as an error. Otherwise index 0 is the first bit and index 1 the
            // number of bits.
            UInt32[] maskArray = BitConversions.SplitMask(mask);
            if (maskArray == null)
                return new Error(ErrorMessageConstants.MASK_IS_ONLY_CONSTITUED_BY_ONE_VALUE);
            startBit = maskArray[0];
            bitCount = maskArray[1];
            return null;
        }  

        #endregion

        #endregion
    }
}
