/*
 * Turns each row of a resource sheet into a ResourceSpecification, then ties resources whose error
 * condition points at another resource to that resource. For each row, GetItemObject creates the
 * instance through ObjectInstantiator and ClientTypeProcessor. SpecializedBuilItem then fills it
 * by parsing the category, the condition cells, the error-condition reference, the access
 * coordinates and the dictionary lookup, folding every step's result into one status.
 * ProcessErrorCondition does not build the reference itself: it records the target as an id in
 * m_IdLinking or as a label in m_LabelDelegation. CrossReferencesVerification reads those records
 * over the driver's resource table and lets PermeateResource write the error condition, so it only
 * sees links recorded by earlier item builds on the same instance.
 */
using System;
using System.Collections.Generic;

using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Base class for resources processor classes
    /// </summary>
    public abstract class ResourcesProcessor :
        DataValueBasedDataModelProcessor<ResourceSpecification>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourcesProcessor"/> class.
        /// </summary>
        /// <remarks>
        /// It's protected because the abstract class can't be instantiated
        /// </remarks>
        protected
        ResourcesProcessor()
        {
        }

        /// <summary>
        /// Character indicating starting point to get row numbers for some conditions.
        /// </summary>
        private const char OPEN_BRACKET = '(';
        /// <summary>
        /// Character used to delimit conditions values and row lists to evaluate them.
        /// </summary>
        private const char COLUMNS_SEPARATOR = ',';
        /// <summary>
        /// Part of previous status, needed to evaluate conditions.
        /// </summary>
        private const String CLOSE_BRACKET = ")";
        /// <summary>
        /// Minimum number of pieces in a value dictionary lookup pair
        /// </summary>
        private const Int32 LOOKUP_PAIR_LENGTH = 2;
        /// <summary>
        /// Column where value dictionary lookup keys are defined
        /// </summary>
        private const Int32 KEY_COLUMN = 0;
        /// <summary>
        /// Column where value dictionary lookup values are defined
        /// </summary>
        private const Int32 VALUE_COLUMN = 1;

        /// <summary>
        /// Keeps track of relation between the array ids.
        /// </summary>
        private Dictionary<UInt32, UInt32> m_IdLinking = new Dictionary<UInt32, UInt32>();
        /// <summary>
        /// Maps a resource id to the label named in its V4_1 error-condition cell;
        /// CrossReferencesVerification turns it into an id only when exactly one resource carries
        /// that label.
        /// </summary>
        private Dictionary<UInt32, String> m_LabelDelegation = new Dictionary<UInt32, String>();
        /// <summary>
        /// Generic specialized item construction.
        /// </summary>
        /// <param name="mainSheet">
        /// Total item excel sheet reference.
        /// </param>
        /// <param name="item">
        /// Specification item being built.
        /// </param>
        /// <param name="itemId">
        /// Specification item row reference.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the item is built correctly,
        /// <see langword="false"/> elsewhere.
        /// </returns>
        protected
        override
        bool
        SpecializedBuilItem(ExcelSheet mainSheet, ResourceSpecification item, String itemId)
        {
            // Each step is folded in with &=, which always evaluates its right side, so a failing
            // step does not stop later ones and every step still adds its notifications.
            // ProcessConditions must run before ProcessErrorCondition and before the
            // ValueEvaluationCondition check below, because it is what sets ErrorCondition and
            // ValueEvaluationCondition.
            Boolean specializedBuildStatus = true;

            //Invokes the resources category processor
            specializedBuildStatus &= this.ProcessCategory(mainSheet, itemId, item);
            //Invokes the conditions processor
            specializedBuildStatus &= this.ProcessConditions(mainSheet, itemId, item);
            //Invokes the error condition processor
            specializedBuildStatus &= this.ProcessErrorCondition(mainSheet, itemId, item);

            //Evaluates and adds the ValueAccessCoordinates
            ValueAccessCoordinatesProcessor valueAccessCoordinatesProcessor =
                   new ValueAccessCoordinatesProcessor(mainSheet, itemId,
                        item, CompilerConfiguration.CompilingProtocol, this.P0435Version, CompilerConfiguration.IgnoreModbusREV.Value);
            // The processor always runs; whether its result and its notifications count is decided
            // by the value-condition check below.
            Boolean valueAccessCoordinatesProcessStatus =
                    valueAccessCoordinatesProcessor.Run();

            if (!valueAccessCoordinatesProcessStatus)
            {
                //Nulls the access coordinates in order to get the resource esential information
                //to chck its existence in the others processors
                item.ValueAccessCoordinates = null;
            }
            // When ProcessConditions produced a value-evaluation condition, a coordinates failure
            // neither lowers the status nor adds notifications, so the item can still build as
            // true; only the nulled coordinates remain, and PermeateResource then attaches none
            // when this resource is referenced.
            if (null == item.ValueEvaluationCondition)
            {
                //Evaluate the value access coordinates processor status
                specializedBuildStatus &= valueAccessCoordinatesProcessStatus;

                //Updates the notifications
                AddNotificationRange(valueAccessCoordinatesProcessor.NotificationList);
            }

            //For vendors !!!!
            if (!CompilerConfiguration.IsThirdPartySimplifiedModel.Value)
            {
                //Validates the SPC value dictionary lookup
                Notification lookupNotification =
                    CommonProcessors.GetValueDictionaryLookup<ResourceSpecification>(mainSheet,
                    item, this.P0435Version, this.DictionaryProcessor);

                //Did the dictionary notification occur?
                if (null != lookupNotification)
                {
                    // The notification is always recorded; an error sets the build status to
                    // false and a warning leaves it unchanged.
                    AddNotification(lookupNotification);
                    specializedBuildStatus &= !lookupNotification.IsError;
                }
            }

            //Specific builder (boolean/numeric/string) for P057
            if (item is StringResourceSpecification)
            {
                // String items get the string builder and boolean items need no further step;
                // every other item must be a NumericResourceSpecification for the cast in the last
                // branch to succeed.
                specializedBuildStatus &=
                    SpecializedBuilderForStringSpecification<StringResourceSpecification>
                        (mainSheet, (StringResourceSpecification)item, itemId);
            }
            else if (item is BooleanResourceSpecification)
            {

            }
            else
            {
                specializedBuildStatus &=
                    SpecializedBuildForNumericSpecification<NumericResourceSpecification>
                        (mainSheet, (NumericResourceSpecification)item, itemId);
            }
            return specializedBuildStatus;
        }

        /// <summary>
        /// Creates the item for a row and hands it to ClientTypeProcessor by ref, so the processor
        /// can adjust or replace it. The result is true only when both instantiation and the type
        /// processor succeed, and the processor's notifications are added either way.
        /// </summary>
        protected
        override
        Boolean
        GetItemObject(ExcelSheet mainSheet, String itemId, out ResourceSpecification itemObject)
        {
            Boolean instantiateStatus = this.ObjectInstantiator(mainSheet, itemId, out itemObject);
            ClientTypeProcessor<ResourceSpecification> processor =
                new ClientTypeProcessor<ResourceSpecification>(mainSheet, this.P0435Version,
                    itemId, ClientClassification.Resource);

            Boolean typeLookupSucceeded;
            instantiateStatus &= processor.Run(ref itemObject, out typeLookupSucceeded);

            AddNotificationRange(processor.NotificationList);
            return instantiateStatus;
        }

        /// <summary>
        /// Factory hooks for the three concrete resource kinds; SpecializedBuilItem later branches
        /// on exactly these subtypes.
        /// </summary>
        protected
        override
        ResourceSpecification
        InstantiateBooleanSpecification()
        {
            return new BooleanResourceSpecification();
        }

        protected
        override
        ResourceSpecification
        InstantiateNumericSpecification()
        {
            return new NumericResourceSpecification();
        }

        protected
        override
        ResourceSpecification
        InstantiateStringSpecification()
        {
            return new StringResourceSpecification();
        }

        /// <summary>
        /// Gives typeless resources a placeholder description, runs FixResourceId, indexes labels
        /// and then resolves every recorded id or label link into an error condition taken from the
        /// referenced resource. Any unresolved link sets the result to false, but the loop keeps
        /// going so each bad link is reported.
        /// </summary>
        protected
        override
        Boolean
        CrossReferencesVerification(Driver driver)
        {
            Boolean verificationStatus = true;
            SerializableDictionary<UInt32, ResourceSpecification> resourceSpecifications =
                driver.Resources;
            foreach (var id in resourceSpecifications.Keys)
            {
                //Exception applies just for RPN CHECKSUM resource
                if (resourceSpecifications[id].ResourceType == ResourceType.None
                    && resourceSpecifications[id].Description == null)
                {
                    //Little hack to make things regular with this resource specification
                    resourceSpecifications[id].Description = new DictionaryEntry();
                    resourceSpecifications[id].Description.Entry = "--CHECKSUM--";
                    resourceSpecifications[id].Description.Index = null; ;
                }
            }

            // Its result only lowers the status; the label passes below still run.
            verificationStatus &= this.FixResourceId(resourceSpecifications);

            // The first pass keeps, for each label, the id of the first resource seen with it and
            // marks labels seen more than once. Example: label A on ids 1 and 5 and label B on id
            // 2 give {A:1, B:2} with A marked, so a delegation to B resolves to 2 while one to A
            // stays unresolved.
            Dictionary<String, UInt32> firstLabelDefitionAppears = new Dictionary<string,uint>();
            Dictionary<String, Boolean> labelHasMoreThanOneDefinition = new Dictionary<string, bool>();
            foreach (var id in resourceSpecifications.Keys)
            {
                ResourceSpecification definition = resourceSpecifications[id];
                if (!firstLabelDefitionAppears.ContainsKey(definition.Label))
                {
                    firstLabelDefitionAppears.Add(definition.Label,definition.Id);
                }
                else
                {
                    if (!labelHasMoreThanOneDefinition.ContainsKey(definition.Label))
                        labelHasMoreThanOneDefinition.Add(definition.Label,true);
                }
                
            }
            // A resource is redefined when it has an id link, a label delegation or both; the id
            // link is taken first, and a label overrides it only when that label exists and is
            // unique.
            foreach (var id in resourceSpecifications.Keys)
            {
                ResourceSpecification definition = resourceSpecifications[id];
                UInt32? redefinedInTermsOf = null;
                Boolean isRedefined = false;
                if (m_IdLinking.ContainsKey(id))
                {
                    isRedefined = true;
                    redefinedInTermsOf = m_IdLinking[id];
                }
                if (this.m_LabelDelegation.ContainsKey(id))
                {
                    isRedefined = true;
                    String label = this.m_LabelDelegation[id];
                    if (firstLabelDefitionAppears.ContainsKey(label))
                    {
                        // An ambiguous label never replaces the target, so without an id link
                        // redefinedInTermsOf stays null.
                        if (!labelHasMoreThanOneDefinition.ContainsKey(label) || labelHasMoreThanOneDefinition[label] != true)
                        {
                            redefinedInTermsOf = firstLabelDefitionAppears[label];
                        }
                         
                    }
                }

                if (isRedefined)
                {
                    // Reached when a delegated label is missing or shared by several resources and
                    // there is no id link; the resource is reported under its own id and skipped.
                    if (!redefinedInTermsOf.HasValue)
                    {
                        verificationStatus = false;
                        Error indexErreror =
                            new Error(P0435TranslatorResources.ERROR_RESOURCE_ID_NOT_FOUND);
                        indexErreror.RowName = id.ToString();
                        indexErreror.SheetName = MainSheetName;
                        AddNotification(indexErreror);
                        continue;
                    }
                    // PermeateResource reads only the target's label, value condition and access
                    // coordinates, never its ErrorCondition, so the order in which linked
                    // resources are visited does not change the result.
                    if (resourceSpecifications.ContainsKey(redefinedInTermsOf.Value))
                    {
                        ResourceSpecification referenceToCopy =
                              resourceSpecifications[redefinedInTermsOf.Value];
                        ResourcesProcessor.PermeateResource(definition, referenceToCopy);
                        continue;
                    }
                    // The link names an id with no entry in the driver's resources; the message
                    // carries that target id.
                    verificationStatus = false;
                    Error noneError = new Error(
                        P0435TranslatorResources.ERROR_NOT_POSSIBLE_TO_CREATE_A_RESOURCE_IN_TERMS_OF,
                            redefinedInTermsOf.ToString());
                    noneError.RowName = id.ToString();
                    noneError.SheetName = MainSheetName;
                    AddNotification(noneError);
                }
            }
            return verificationStatus;
        }



        /// <summary>
        /// <remarks>
        /// ProtocolDefinition.xls, sheet 'Resources', column 4, applies for both resources: standard and enhanced
        /// </remarks>
        /// </summary>
        protected
        override
        String
        MainColumnIndex
        {
            get
            {
                // The column identifier depends on P0435Version, so the same processor reads a
                // different layout for each protocol version.
                return P0435Translator.GetColumns
                    (P0435Functions.COLUMN_4_STANDARD_INDEX, this.P0435Version);
            }
        }

        protected
        override
        String []
        CommonPropertiesMap
        {
            get
            {// OPCModuleDefinition4_0_0.xsd, P0435-Equivalents, table: "clientattributes", columns: 4, 5, 6, 12, 13, 14
                // The shared client property table is likewise chosen per P0435Version.
                return P0435Translator.GetTable(P0435Functions.TABLE_4_CLIENT, P0435Version);
            }
        }

        /// <summary>
        /// Performs the resources category processing.
        /// </summary>
        /// <param name="resourceSheet">
        /// Resources definition excel sheet.
        /// </param>
        /// <param name="rowIndex">
        /// Resource specification row reference.
        /// </param>
        /// <param name="resource">Resource specification being built.</param>
        /// <returns>
        /// <see langword="true"/> if the category value is valid,
        /// <see langword="false"/> elsewhere.
        /// </returns>
        private
        Boolean
        ProcessCategory(ExcelSheet resourceSheet, String rowIndex, ResourceSpecification resource)
        {
            // Builds Category as a flag union from the ';'-separated codes in column I, matched
            // against the version's category map. Example: a cell 'x;Y' whose codes map to flags
            // F1 and F2 gives F1 | F2. Empty pieces, such as those from 'x;;y' or a trailing ';',
            // are skipped.
            const String DG_RESOURCE_CATEGORY_INDEX               // ProtocolDefinition.xls, sheet 'Resources', column 8
                = "I";

            //Gets the user definition of the category
            String categoryListOfChars =
                resourceSheet.GetElement(DG_RESOURCE_CATEGORY_INDEX, rowIndex);

            String[] categoryChars = categoryListOfChars.Split(';');
            // Category is reset first so the result depends only on this cell; a cell holding only
            // separators leaves None and returns true.
            resource.Category =  ResourceCategory.None;
            var categoryMap = ResourceCategories.GetMap(this.P0435Version);
            foreach (var c in categoryChars)
            {
                if (String.IsNullOrEmpty(c))
                {
                    continue;
                }
                //Lookup for each character
                Boolean found = false;
                foreach (var mapItem in categoryMap)
                {
                    // Both sides are upper-cased, so 'a' and 'A' match the same entry; the first
                    // matching map entry wins.
                    if (c.ToUpper() == mapItem.APart.ToUpper())
                    {
                        resource.Category |= mapItem.BPart;
                        found = true;
                        break;
                    }
                }
                // The first unknown code stops the scan and returns false; flags from earlier
                // codes stay in Category.
                if (!found)
                {
                    Error categoryError =
                        new Error(
                        P0435TranslatorResources.ERROR_RESOURCE_CATEGORY_CHAR_NOT_ACCEPTED,
                            c);
                    categoryError.SheetName = resourceSheet.SheetName;
                    categoryError.ColumnName = DG_RESOURCE_CATEGORY_INDEX;
                    categoryError.RowName = rowIndex;
                    AddNotification(categoryError);
                    return false; 
                }

            }
            return true;
        }

        /// <summary>
        /// Performs the resources conditions processing.
        /// </summary>
        /// <param name="resourceSheet">
        /// Resources definition excel sheet.
        /// </param>
        /// <param name="rowIndex">
        /// Resource specification row reference.
        /// </param>
        /// <param name="resource">
        /// Resource specification being built.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if all the conditions are well parsed,
        /// <see langword="false"/> elsewhere.
        /// </returns>
        private
        Boolean
        ProcessConditions(ExcelSheet resourceSheet, String rowIndex,
            ResourceSpecification resource)
        {
            // Parses four condition kinds, each from the column table P0435Translator returns for
            // this version, in a fixed order: existence, measurement unit, value evaluation,
            // error. Each loop pass adds exactly one entry, so the list always has four items,
            // which the index-based assignments below rely on.
            Boolean status = true;
            //P0435Equivalents.xls, sheet 'Resources', column 9
            //P0435Equivalents.xls, sheet 'Resources', column 10
            //P0435Equivalents.xls, sheet 'Resources', column 11
            //P0435Equivalents.xls, sheet 'Resources', column 15
            String[][] conditionsTypes = new String [4][]
            {
                P0435Translator.GetTable(P0435Functions.TABLE_4_EXISTENCE, P0435Version),
                P0435Translator.GetTable(P0435Functions.TABLE_4_MEASUREMENT_UNIT, P0435Version),
                P0435Translator.GetTable(P0435Functions.TABLE_4_VALUE_CONDITION, P0435Version),
                P0435Translator.GetTable(P0435Functions.TABLE_4_ERROR_CONDITION, P0435Version)
            };


            // Second argument to Run, indexed like conditionsTypes; it is false only for the
            // measurement unit of a resource whose type is None.
            Boolean [] existenceExpected = new Boolean[]
            {
                true,
                //Excluding checksums
                resource.ResourceType != ResourceType.None,
                true,
                true,
            };
            List<ECondition> parsedConditions = new List<ECondition>();

            for (Int32 indexer = 0; indexer < conditionsTypes.Length; indexer++)
            {
                
                // A table missing for this version yields a null condition without running a
                // processor, so it cannot lower the status.
                if(null == conditionsTypes[indexer])
                {
                    parsedConditions.Add(null);
                    continue;
                }

                ConditionProcessor conditionProcessorPerType =
                    new ConditionProcessor(resourceSheet, rowIndex,
                        CompilerConfiguration.CompilingProtocol, conditionsTypes[indexer]);

                ECondition parsedCondition;
                status &= conditionProcessorPerType.Run(out parsedCondition,
                    existenceExpected[indexer]);

                // Notifications are kept whatever Run returns.
                AddNotificationRange(conditionProcessorPerType.NotificationList);
                parsedConditions.Add(parsedCondition);
            }

            resource.ExistenceCondition = parsedConditions[0];
            resource.MeasurementUnitCondition = parsedConditions[1];
            resource.ValueEvaluationCondition = parsedConditions[2];
            resource.ErrorCondition = parsedConditions[3];

            return status;
        }


        /// <summary>
        /// Performs error conditions processing.
        /// </summary>
        /// <param name="resourceSheet">
        /// Resources definition excel sheet.
        /// </param>
        /// <param name="rowIndex">
        /// Resource specification row reference.
        /// </param>
        /// <param name="resource">
        /// Resource specification being built.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the condition is well parsed,
        /// <see langword="false"/> elsewhere.
        /// </returns>
        private
        Boolean
        ProcessErrorCondition(ExcelSheet resourceSheet, String rowIndex,
            ResourceSpecification resource)
        {
            // Reads the error-condition cell and records which resource the error should be taken
            // from, instead of building a condition; CrossReferencesVerification resolves the
            // record later. An empty cell returns true and records nothing.
            String measurementConditionColumn =
                             P0435Translator.GetColumns(P0435Functions.COLUMN_4_ERROR_CONDITION, P0435Version);
            String measurementConditionValue =
                resourceSheet.GetElement(measurementConditionColumn, rowIndex);

            String invalidReferenceMessage = null;
            
            if (String.IsNullOrEmpty(measurementConditionValue))
            {
                return true; 
            }
            switch (P0435Version)
            {
                case P0435Version.V3_16:
                    // V3_16 expects a plain unsigned decimal id. Example: cell '12' stores 12 for
                    // this resource, and verification later builds its error condition from
                    // resource 12. Dictionary.Add throws if the same resource id is recorded twice
                    // on this instance.
                    UInt32? id = StringConversions.FromUnsignedDecimalToUInt32(measurementConditionValue);
                    if (id.HasValue)
                    {
                        this.m_IdLinking.Add(resource.Id, id.Value);
                        return true;
                    }
                    invalidReferenceMessage = P0435TranslatorResources.ERROR_RESOURCE_MEASUREMENT_UNIT_CONDITION_COLUMN_TEXT;
                    break;
                case P0435Version.V4_1:
                    // V4_1 takes the text between the begin and end markers as a label to delegate
                    // to; a non-empty result is stored and returns true.
                    String innerValue = StringHelper.ConditionalChop(measurementConditionValue,
                        P0435TranslatorResources.P0435_P0435_ERROR_CONDITION_BEGIN,
                        P0435TranslatorResources.P0435_ERROR_CONDITION_END);
                    if (!String.IsNullOrEmpty(innerValue))
                    //Exception on forcing-id constructions
                    {
                        this.m_LabelDelegation.Add(resource.Id, innerValue);
                        return true;
                    }

                    // Without markers, the cell must contain both the ISTRUE and the FROM texts; a
                    // cell lacking either gets the error-condition column message.
                    if (!measurementConditionValue.Contains(P0435TranslatorResources.P0435_ERROR_CONDITION_ISTRUE)
                        || !measurementConditionValue.Contains(P0435TranslatorResources.P0435_ERROR_CONDITION_FROM))
                    {
                        invalidReferenceMessage = P0435TranslatorResources.ERROR_RESOURCE_ERROR_CONDITION_COLUMN;
                        break;
                    }
                    break;
                default:
                    invalidReferenceMessage = P0435TranslatorResources.UNKNOWN_PROTOCOL_VERSION;
                    break;
            }

            // Success here also needs ErrorCondition, which ProcessConditions set earlier from the
            // same row; otherwise the cell value is reported as an Error at this row and column
            // and the method returns false.
            if (resource.ErrorCondition != null && String.IsNullOrEmpty(invalidReferenceMessage))
            {
                return true;
            }
            Error reference = new Error(invalidReferenceMessage, measurementConditionValue);

            reference.RowName = rowIndex;
            reference.ColumnName = measurementConditionColumn;
            reference.SheetName = resourceSheet.SheetName;
            AddNotification(reference);
            return false;


        }

        /// <summary>
        /// Extracts the defination of a Value Description Lookup of P284.
        /// </summary>
        /// <param name="resourceSheet">
        /// Resources definition excel sheet.
        /// </param>
        /// <param name="rowIndex">
        /// Resource specification row reference.
        /// </param>
        /// <param name="resource">
        /// Resource specification being built.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if all the conditions are well parsed,
        /// <see langword="false"/> elsewhere.
        /// </returns>
        private
        Boolean
        ProcessValueDescriptionLookup(ExcelSheet resourceSheet, String rowIndex,
            ResourceSpecification resource)
        {
            //P0435Equivalents.xls, sheet 'Resources', column 15
            Boolean status = true;
            // Parses a ','-separated list of 'key=entry' pairs into ValueLookup, keyed by a
            // DataValue of the resource's own type. The first bad pair stops parsing, but the
            // pairs added before it are still assigned to ValueLookup. The single notification is
            // then tagged with sheet, column and row, and the method returns false.
            Error lookupNotification = null;

            String lookupString = resourceSheet.GetElement(P0435TranslatorResources.COLUMN_4_LOOKUP, rowIndex);
            // An empty cell clears ValueLookup and returns true; boolean resources also get a
            // warning.
            if (String.IsNullOrEmpty(lookupString))
            {
                resource.ValueLookup = null;
                if (resource is BooleanResourceSpecification)
                {
                    Warning emptyWarning =
                        new Warning(P0435TranslatorResources.WARNING_RESOURCE_V_LOOKUP_COLUMN_TEXT_EMPTY);
                    emptyWarning.SheetName = resourceSheet.SheetName;
                    emptyWarning.ColumnName = P0435TranslatorResources.COLUMN_4_LOOKUP;
                    emptyWarning.RowName = rowIndex;
                    AddNotification(emptyWarning);
                }
            }
            else
            {
                String [] subparts = lookupString.Split(COLUMNS_SEPARATOR);
                SerializableDictionary<DataValue, DictionaryEntry> lookup
                      = new SerializableDictionary<DataValue, DictionaryEntry>();
                foreach (String pair in subparts)
                {
                    // Split yields at least one piece, so pieces[KEY_COLUMN] exists even before
                    // the length check. Only pieces[1] is used as the entry, so text after a
                    // second '=' is ignored: '3=a=b' gives entry 'a'.
                    String[] pieces = pair.Split('=');
                    Int32? key = StringConversions.ToInt32(pieces[KEY_COLUMN]);
                    if (!key.HasValue ||  pieces.Length < LOOKUP_PAIR_LENGTH)
                    {

                        lookupNotification = new Error(P0435TranslatorResources.DEFINIITION_ERROR);
                        break;
                    }

                    // The entry text must be a known dictionary key; a returned notification ends
                    // the parse.
                    lookupNotification = CommonProcessors.IsDictionaryKey
                        (pieces[VALUE_COLUMN], this.DictionaryProcessor);
                    if (null != lookupNotification)
                        break;

                    DataValue keyAsDataValue = resource.GetEmptyDataValue(null);
                    switch (keyAsDataValue.DataValueType)
                    {
                        case DataValueType.Boolean:
                            // Boolean keys collapse: 0 becomes false and any other integer true,
                            // so '1=a,2=b' gives a duplicate-key error on the second pair.
                            if (key.Value == 0)
                                keyAsDataValue.SetValue<Boolean>(false);
                            else
                                keyAsDataValue.SetValue<Boolean>(true);
                            break;
                        case DataValueType.Numeric:
                            // Numeric keys are stored as Decimal; key -3 becomes -3m.
                            keyAsDataValue.SetValue<Decimal>(new Decimal(key.Value));
                            break;
                        case DataValueType.None:
                        case DataValueType.String:
                        default:
                            lookupNotification = new Error(P0435TranslatorResources.UNSUPPORTED_DATAVALUE_TYPE);
                            break;
                    }
                    if (null != lookupNotification)
                        break;

                    DictionaryEntry entry = new DictionaryEntry(pieces[1],null);

                    // Duplicates are detected on the converted DataValue, not on the raw key text.
                    if (lookup.ContainsKey(keyAsDataValue))
                    {
                        lookupNotification = new Error(P0435TranslatorResources.RESOURCE_DUPLICATE_KEY_ERROR,key.ToString());
                        break;
                    }
                    lookup.Add(keyAsDataValue, entry);
                 }
                resource.ValueLookup = lookup;
            }

            if (null != lookupNotification)
            {
                lookupNotification.SheetName = resourceSheet.SheetName;
                lookupNotification.ColumnName = P0435TranslatorResources.COLUMN_4_LOOKUP;
                lookupNotification.RowName = rowIndex;
                AddNotification(lookupNotification);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Writes definition's error condition in terms of referenceToCopy. A client reference to
        /// referenceToCopy's label replaces each self-reference in a BinaryClone of its
        /// value-evaluation condition, or becomes the whole condition when there is no value
        /// condition.
        /// </summary>
        private
        static
        void
        PermeateResource(ResourceSpecification definition, ResourceSpecification referenceToCopy)
        {
            RpnOperatorClientReference rpnOperatorReference =
                        new RpnOperatorClientReference();
            rpnOperatorReference.Reference = referenceToCopy.Label;

            if (null != referenceToCopy.ValueEvaluationCondition)
            {
                ECondition vEcondition = BinarizationHelpers.BinaryClone(referenceToCopy.ValueEvaluationCondition) as ECondition;
                RpnItemList vEconditionExpression = vEcondition.Expression;
                for (Int32 iter = 0; iter < vEconditionExpression.Count; iter++)
                {
                    RpnOperatorSelfReference selfReference =
                        vEconditionExpression[iter] as RpnOperatorSelfReference;
                    if (null != selfReference)
                    {
                        // Each replaced position gets its own BinaryClone of the reference.
                        // Coordinates are attached only when the referenced resource kept them,
                        // and SpecializedBuilItem nulls them when their processing failed.
                        RpnOperatorClientReference cloned = BinarizationHelpers.BinaryClone(rpnOperatorReference) as RpnOperatorClientReference;
                        AccessCoordinates ac = referenceToCopy.ValueAccessCoordinates;
                        if (null != ac)
                        {
                            cloned.AccessCoordinates = BinarizationHelpers.BinaryClone(ac) as AccessCoordinates;
                        }
                        vEconditionExpression[iter] = cloned;
                    }
                }
                definition.ErrorCondition = vEcondition;
                return;
            }
            
            // Without a value condition, the error condition is a single-item expression holding
            // only the reference, with no access coordinates.
            ECondition errorCondition = new ECondition();
            errorCondition.AddRpnItem(rpnOperatorReference);
            definition.ErrorCondition = errorCondition;
            return;
        }

    }
}
