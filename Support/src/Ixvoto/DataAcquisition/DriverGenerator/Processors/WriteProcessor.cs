/*
 * Compiles write items of a data acquisition driver from Excel sheet rows into WriteSpecification
 * objects. For each row, SpecializedBuilItem reads the id, fills either an access condition or
 * access coordinates, and then parses and validates the value building program. Failures are
 * reported as notifications instead of being thrown. Each step's result is ANDed in, so later
 * steps still run after an earlier one fails. The program text is split on ';' into RPN
 * conditions; a bare integer is first rewritten into an XD assignment. Subclasses decide whether
 * enhanced commands are allowed, which switches on access-condition compilation and non-integer
 * programs; LegacyWriteProcessor turns them off.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Common;

using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;
using RpnConditionBuilder = Support.RpnConditionBuilder;
using StringTable = Ixvoto.DataAcquisition.DriverGenerator.Processors.VBProgramMessages;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public abstract class WriteProcessor
        : DataModelProcessor<WriteSpecification>
    {
        /// <summary>
        /// Template for rewriting a bare integer program; for example, the text "5" becomes
        /// "SET(XD)=FIX(5)".
        /// </summary>
        private const string SetXDFormat = "SET(XD)=FIX({0})";

        /// <summary>
        /// Indicates whether access conditions are compiled for the items.
        /// </summary>
        protected abstract bool EnhancedCommandsAllowed
        {
            get;
        }

        /// <summary>
        /// Builds a write item NOT deferentiating regular from bitfield type.
        /// </summary>
        protected override bool SpecializedBuilItem(ExcelSheet mainSheet, WriteSpecification itemSpecification, string itemId)
        {
            // Steps are ANDed into success rather than returning early, so every step runs and
            // adds its notifications even after an earlier failure.
            bool success = true;
            // The id is taken from the Id column of the row whose key is itemId.
            itemSpecification.Id = mainSheet.GetElement(ColumnIndexMap.Id, itemId);

            // Write Value Assigment Access Conditions and Accesscoordinate
            success &= AddAccessPropertiesConditionAndCoordinates(mainSheet, itemId, itemSpecification);

            // Write Value Building Program            
            success &= AddValueBuildingProgram(mainSheet, itemId, itemSpecification);

            return success;
        }
        
        /// <summary>
        /// No cross reference needs to be verified for this driver item type.
        /// </summary>
        protected override bool CrossReferencesVerification(Driver driver)
        {
            return true;
        }


        /// <summary>
        /// Main Index name for items in a particular data tab.
        /// </summary>
        protected override String MainColumnIndex
        {
            // Rows on the data sheet are located by their value in the Tag column.
            get { return ColumnIndexMap.Tag; }
        }

        /// <summary>
        /// Specifies the order at which Common Properties aprar in the driver data
        /// model.
        /// </summary>
        protected override String[] CommonPropertiesMap
        {
            get
            {
                // Reading this property always throws an exception.
                throw new Exception("Handled in AddAccessPropertiesConditionAndCoordinatesV1_0_07");
            }
        }


        /// <summary>
        /// Retrieves the Access Condition for thit item from its Excel
        /// Sheets and updates its associate property in the driver 
        /// data model.
        /// </summary>
        private bool AddAccessPropertiesConditionAndCoordinates(
            ExcelSheet sheet, String tag, WriteSpecification wspec)
        {
            bool success = true;
            // Stays null when enhanced commands are off, which forces the coordinates branch
            // below.
            ECondition writeAuthorizationCondition = null;
 
            if (EnhancedCommandsAllowed)
            {
                ConditionProcessor conditionProcessor = new ConditionProcessor(
                    sheet, tag, CompilerConfiguration.CompilingProtocol, 
                    CommonMaps.WRITE_VALUE_CONDITION_COLUMNS);

                // The condition processor's notifications are merged whether or not Run succeeds.
                success &= conditionProcessor.Run(out writeAuthorizationCondition, true);
                AddNotificationRange(conditionProcessor.NotificationList);
                
                wspec.AccessCondition = writeAuthorizationCondition;
            }

            // Value Access Coordinates
            if (null == writeAuthorizationCondition)
            {
                // Coordinates are compiled only when no access condition was produced, because
                // enhanced commands are off or the processor returned none. An item therefore
                // carries an access condition or access coordinates, never both.
                ValueAccessCoordinatesProcessor valueAccessCoordinatesProcessor =
                    new ValueAccessCoordinatesProcessor(
                        sheet, tag, wspec,
                        CompilerConfiguration.CompilingProtocol, 
                        P0435Version, CompilerConfiguration.IgnoreModbusREV.Value);

                success &= valueAccessCoordinatesProcessor.Run();
                AddNotificationRange(valueAccessCoordinatesProcessor.NotificationList);
            }
            return success;
        }

        private bool AddValueBuildingProgram(
            ExcelSheet sheet, String tag, WriteSpecification wspec)
        {
            Error error;
            // Raw program text read from the ValueBuildingProgram column of this item's row.
            String bPeGlyph = sheet.GetElement(
                    ColumnIndexMap.ValueBuildingProgram, tag);



            // Each step runs only if the previous one returned no error. The first error is tagged
            // with column, sheet and row before being reported.
            error = PreProcessValueBuildingPogram(
                 ref bPeGlyph, EnhancedCommandsAllowed);

            if (null == error)
            {
                EProgram ebP;
                error = BuildValueBulingPrograma(bPeGlyph, out ebP);
                if (null == error)
                {
                    // The program is stored on the spec before validation, so a spec whose program
                    // fails validation still holds the parsed program.
                    wspec.ValueBuildingProgram = ebP;
                    error = ValidateIntegrityValueBulidingPrograma(ebP);
                }
            }

            if (null != error)
            {
                error.ColumnName = ColumnIndexMap.ValueBuildingProgram;
                error.SheetName = sheet.SheetName;
                error.RowName = tag;
                AddNotification(error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// When the Value Building Program is a mere integer, this function
        /// substitutes it by code that sets XD to that number.
        /// </summary>
        private static Error PreProcessValueBuildingPogram(ref String glyph,
            bool internalSetXD)
        {
            // Only a whole signed decimal string such as "12" or "-3" converts. Any other text
            // gives null and is left unchanged.
            Int32? xdIndex = StringConversions.FromSignedDecimalToInt32(glyph);
            if (xdIndex.HasValue)
            {
                glyph = String.Format(SetXDFormat, xdIndex);
                return null;
            }
            // Non-integer programs pass through unchanged only when internal XD setting is
            // allowed, which callers tie to EnhancedCommandsAllowed; otherwise they are rejected.
            if (internalSetXD)
            {
                return null;
            }
            return new Error(
                "<XD> on Value Building Progam is not supported or must be a mere integer when not internal.");
        }

        /// <summary>
        /// Builds an object from a VBP glyph.
        /// </summary>
        private static Error BuildValueBulingPrograma(
            String glyph, out EProgram program)
        {
            program = new EProgram();
            // Empty pieces from leading, trailing or doubled ';' are skipped, so "A;;B;" yields
            // two conditions. An all-empty text yields an empty list, which validation later
            // rejects.
            String[] glyphedConditions = glyph.Split(';');
            List<ECondition> conditionList = new List<ECondition>();
            foreach(String glyphedCondition in glyphedConditions)
            {
                if ( glyphedCondition != "" )
                {
                    ECondition condition = null;
                    bool b0 = RpnConditionBuilder.TryParseCondition(glyphedCondition, out condition);

                    // Parse failure is detected by a null condition. The first unparsable piece
                    // aborts the whole program with a syntax error naming that piece.
                    if (null == condition)
                    {
                        return  new Error(StringTable.VBP_SYNTAX_ERROR,
                            glyphedCondition);
                    }
                    conditionList.Add(condition);
                }

            }
            program.ConditionList = conditionList;
            return null;
        }

        /// <summary>
        /// Verifies if replaces resources in the right order, and does not write on XD.
        /// </summary>
        private static Error ValidateIntegrityValueBulidingPrograma(EProgram program)
        {
            // Failsafe.
            if (null == program || program.ConditionList.Count == 0)
            {
                // A null program or one with no conditions is rejected before any resource checks.
                return new Error("Single output programs cannot contain pure OXCondition nor OXNoConditions .");
            }

            // Check if is Valid
            bool conditionsOk = true;
            // singleOutputMode records that some condition already writes V0. The dictionary
            // collects the numbers of numbered outputs to catch duplicates and gaps.
            Boolean singleOutputMode = false;
            Dictionary<uint, bool> outputResourcesReferencedVerifier = new Dictionary<uint,bool>();
            foreach (ECondition condition in
                program.ConditionList)
            {
                // Verify the input resource is V0.
                bool inResourceOk = false;

                // A condition counts as reading V0 if any of its input ids equals V0. conditionsOk
                // stays true only if every condition reads V0.
                List<string> resources = condition.GetInputVariableIds();
                foreach (string resource in resources)
                {
                    if (resource == VBProgramMap.V0)
                    {
                        inResourceOk = true;
                        break;
                    }
                }
                conditionsOk &= inResourceOk;

                // Verify that V0 does not appear twice as output.

                resources =
                    condition.GetOutputVariableIds();
                foreach (String resourceOutput in resources)
                {
                    // Writing V0 fails if the same condition also reads V0, or if an earlier
                    // condition already wrote V0.
                    if (resourceOutput == VBProgramMap.V0)
                    {
                        if (inResourceOk)
                        {
                            return new Error(
                                "<A> is only valid as single Value Building expression.");
                        }
                        if (singleOutputMode)
                        {
                            return new Error(StringTable.VBP_RESOURCE_ALREADY_REFERENCED, resourceOutput);
                        }
                        singleOutputMode = true;
                        continue;
                    }

                    // A numbered output is found by chopping VBO_STRING from the id and parsing
                    // the rest as an unsigned decimal. Ids that yield no suffix or no number are
                    // not checked here.
                    string resourceSuffix = StringHelper.ConditionalChop(resourceOutput,VBProgramMap.VBO_STRING,String.Empty);
                    if (null != resourceSuffix)
                    {
                        uint? resourceNumber = StringConversions.FromUnsignedDecimalToUInt32(resourceSuffix);
                        if (resourceNumber != null)
                        {
                            if (inResourceOk)
                            {
                                return new Error("Single output programs cannot contain pure OXCondition nor OXNoConditions .");
                            }
                            uint outputIndex = resourceNumber.Value;
                            // Each output number may be written by only one condition in the
                            // program.
                            if (!outputResourcesReferencedVerifier.ContainsKey(outputIndex))
                            {
                                outputResourcesReferencedVerifier.Add(outputIndex, true);
                            }
                            else
                            {
                                return new Error(StringTable.VBP_RESOURCE_ALREADY_REFERENCED, resourceOutput);
                            }
                        }
                    }
                }
            }
            // Verify integrity of refernces.
            if ( conditionsOk )
            {
                // When every condition reads V0, the output-structure checks below are skipped.
                return null;
            }
            else if (!singleOutputMode && outputResourcesReferencedVerifier.Count == 0)
            {
                // Rejects a program that writes neither V0 nor any numbered output.
                return new Error("Single output programs cannot contain pure OXCondition nor OXNoConditions .");
            }
            else if (singleOutputMode && outputResourcesReferencedVerifier.Count != 0)
            {
                // Rejects a program that mixes writing V0 with numbered outputs.
                return new Error("Single programs should have a single pure OXCondition or an OXNoConditions.");
            }
            else
            {
                // Numbered outputs must be contiguous from 0: with n distinct numbers, each of 0
                // to n-1 must appear. For example, outputs 0, 1 and 3 give a count of 3; index 2
                // is missing, so the error names "2".
                for (UInt32 i = 0; i < outputResourcesReferencedVerifier.Count; i++)
                {
                    if (!outputResourcesReferencedVerifier.ContainsKey(i))
                    {
                        return new Error(StringTable.VBP_OUTPUT_VARIABLE_INTEGRITY_ERROR, i.ToString());
                    }
                }
            }
            return null;
        }
    }
    
    /// <summary>
    /// Compiles legacy matrics that only have commands in the main sheet.
    /// </summary>
    public class LegacyWriteProcessor
        : WriteProcessor
    {
        /// <summary>
        /// Each item starts as an empty WriteSpecification that SpecializedBuilItem fills in. This
        /// step never fails.
        /// </summary>
        protected override bool GetItemObject(ExcelSheet mainSheet
            , string itemId, out WriteSpecification itemObject)
        {
            itemObject = new WriteSpecification();
            return true;
        }
        protected override String MainSheetName
        {
            // Legacy items are read only from the write main sheet.
            get { return CommonMaps.WRITE_MAIN_SHEET; }
        }
        
        protected override bool EnhancedCommandsAllowed
        {
            // With enhanced commands off, access conditions are never compiled, so coordinates
            // always are, and only bare integer value building programs are accepted.
            get { return false; }
        }
    }
}
