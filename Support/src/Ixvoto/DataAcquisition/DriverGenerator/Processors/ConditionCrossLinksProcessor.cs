/*
 * Resolves cross-references inside driver conditions and then prunes the driver's definitions that
 * are not needed. Run first walks every condition holder (parameters, resources, net commands, RVD
 * items and the two acquisition bodies). In each holder, reflection finds the properties that hold
 * an EProgram or an ECondition, and ProcessConditions resolves their RPN references. Each
 * reference to a parameter, resource, write operation or the holder itself gets a copy of the
 * target's access coordinates, and each value-write reference gets the write's data value. Only if
 * every holder resolves does Run remove default resources and, when filtering is enabled,
 * parameters below the filter level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using System.Reflection;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class ConditionCrossLinksProcessor : DriverBuilderProcessor
    {
        const string RPN_EXPRESSION_THIS = @"THIS()";
        const string UNRECOGNIZED_REFERENCE_TYPE = "Unrecognized reference type";
        /// <summary>
        /// Holds no state: the shared data is the Driver passed to Run, and the helpers are static
        /// so that FixConditionsOnTargetProgram can use them without an instance.
        /// </summary>
        public ConditionCrossLinksProcessor()
        {
        }

        /// <summary>
        /// The steps run in a fixed order, and each later step runs only while error is still null.
        /// So a reference failure leaves resources and parameters untouched, and the first error
        /// becomes the single notification. The sheet collection is not read here.
        /// </summary>
        public override bool Run(ref Dictionary<string, Excel.ExcelSheet> sheetCollection, ref Driver driver)
        {
            Error error = null;

            error = VerifyConditionReferences(driver);

            if (error == null)
            {
                error = RemoveNotNecessaryResourceDefintions(driver);
            }

            // Parameter pruning runs after verification, so parameter labels can still be looked
            // up while references are resolved.
            if (CompilerConfiguration.AreParametersFiltered.Value && (error == null))
            {
                error = RemoveNotNecessaryParameterDefintions(driver);
            }

            if (error != null)
            {
                AddNotification(error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wraps the program in a PropertyCarrier so that the reflection in ProcessConditions finds
        /// it through the carrier's AsProperty property, just as it finds programs on real holders.
        /// The carrier does not implement row naming, so any error returned here has no row name.
        /// </summary>
        static public Error FixConditionsOnTargetProgram(EProgram eProgram, Driver driver)
        {
            PropertyCarrier<EProgram> proCarrier = new PropertyCarrier<EProgram>();
            proCarrier.AsProperty = eProgram;

            return ProcessConditions(proCarrier, driver);

        }

        /// <summary>
        /// Stops at the first holder that fails and tags the error with the sheet that matches that
        /// holder's category. It returns null when every holder resolves.
        /// </summary>
        Error VerifyConditionReferences(Driver driver)
        {
            Error error = null;
            List<Pair<object, P0435Functions>> conditionHolders = GetValueAccessCoordinatesItems(driver);
            foreach (var item in conditionHolders)
            {
                error = ProcessConditions(item.FirstItem, driver);
                if (error != null)
                {
                    error.SheetName = P0435Translator.GetSheet(item.SecondItem, P0435Version);
                    return error;
                }
            }

            return error;
        }

        /// <summary>
        /// Drops every resource whose type is Default. The keys are gathered first because removing
        /// entries while enumerating the dictionary would invalidate the enumerator. Null entries
        /// are kept, and the method never fails.
        /// </summary>
        private Error RemoveNotNecessaryResourceDefintions(Driver driver)
        {
            List<uint> listOfKeysToRemove = new List<uint>();

            foreach (KeyValuePair<uint, ResourceSpecification> keyValuePair in driver.AutoAcquisitionBody.Resources)
            {
                if ((keyValuePair.Value != null) && (keyValuePair.Value.ResourceType == Constants.ResourceType.Default))
                {
                    listOfKeysToRemove.Add(keyValuePair.Key);
                }
            }

            foreach (uint item in listOfKeysToRemove)
            {
                driver.AutoAcquisitionBody.Resources.Remove(item);
            }
            return null;
        }

        /// <summary>
        /// Keeps a parameter when at least one of its access classes is at or above
        /// CompilerConfiguration.FilterLevel, or when a kept parameter references it. For example,
        /// with FilterLevel 3, a parameter with classes {1, 4} is kept, and any parameter whose
        /// only class is 2 is removed unless a kept parameter references it.
        /// </summary>
        private Error RemoveNotNecessaryParameterDefintions(Driver driver)
        {
            List<uint> notReferencedParameters = new List<uint>();
            // Collect the parameters referenced by the parameters that pass the filter
            Dictionary<uint, Object> usedParameters = new Dictionary<uint, Object>();
            ParametersBody parametersBody = driver.ParametersBody;
            SerializableDictionary<uint, ParameterSpecification> parameters = parametersBody.Parameters;
            foreach (KeyValuePair<uint, ParameterSpecification> keyValuepair in parameters)
            {
                ParameterSpecification parameterSpecification = keyValuepair.Value;

                // Starts as true and is cleared by the first access class that passes the filter.
                // A parameter with no AccessClasses list is therefore a removal candidate.
                bool isReferencedInGroupSize = true;
                if (parameterSpecification.AccessClasses != null)
                {
                    foreach (uint accessLevle in parameterSpecification.AccessClasses)
                    {
                        // Select the minimum configuration level directly from the parameter filter value
                        ulong cfgLevel = accessLevle;
                        long minCfgLevel = (long)CompilerConfiguration.FilterLevel;
                        // The cast to long compares against FilterLevel as a signed value. A
                        // negative filter level would let every class pass.
                        if ((long)cfgLevel >= minCfgLevel)
                        {
                            isReferencedInGroupSize = false;
                            List<uint> referencedParameters = parameterSpecification.GetReferencedParametersID();
                            foreach (uint item in referencedParameters)
                            {
                                if (!usedParameters.ContainsKey(item))
                                {
                                    // The dictionary is used as a set, so a parameter referenced
                                    // many times is recorded once.
                                    usedParameters.Add(item, null);
                                }
                            }
                        }
                    }
                }

                if (isReferencedInGroupSize)
                {
                    notReferencedParameters.Add(keyValuepair.Key);
                }
            }

            // Candidates are removed only in this second pass, after every kept parameter has
            // reported its references. Only the parameters referenced directly by kept ones are
            // spared, not those they in turn reference.
            foreach (uint item in notReferencedParameters)
            {
                if (!usedParameters.ContainsKey(item))
                {
                    ParametersBody parametersBodyLocal = driver.ParametersBody;
                    SerializableDictionary<uint, ParameterSpecification> parametersLocal = parametersBodyLocal.Parameters;
                    bool removed = parametersLocal.Remove(item);
                }
            }
            return null;
        }

        /// <summary>
        /// Handles every readable public property of the holder. An EProgram property contributes
        /// its whole condition list, an ECondition property contributes a one-item list, and any
        /// other property is skipped. It returns the first unresolved reference or unsupported
        /// expression as an error.
        /// </summary>
        private static Error ProcessConditions(object conditionHolder, Driver driver)
        {
            PropertyInfo[] propertyInfos = conditionHolder.GetType().GetProperties();
            foreach (PropertyInfo propInfo in propertyInfos)
            {
                if (!propInfo.CanRead)
                {
                    continue;
                }

                List<ECondition> conditions = null;
                // Reads each property by reflection, so a getter that throws makes the exception
                // leave this method.
                object propValue = propInfo.GetValue(conditionHolder, null);
                EProgram eProgram = propValue as EProgram;
                if (eProgram != null)
                {
                    conditions = eProgram.ConditionList;
                }
                else
                {
                    ECondition condition = propValue as ECondition;
                    if (condition != null)
                    {
                        conditions = new List<ECondition>();
                        conditions.Add(condition);
                    }
                    else
                    {
                        continue;
                    }
                }

                // Each access coordinate listed by a create-value operator is wrapped in its own
                // one-item condition. The references it holds are then resolved in the loop below,
                // just like top-level references.
                List<ECondition> eConditionList = new List<ECondition>();
                foreach (ECondition eCondition in conditions)
                {
                    foreach (RpnItem rpnItem in eCondition.Expression)
                    {
                        RpnOperatorCreateValue rpnOperatorCreateValue = rpnItem as RpnOperatorCreateValue;
                        if (rpnOperatorCreateValue != null)
                        {
                            foreach (RpnOperatorAccessCoordinates accesCoordinates in rpnOperatorCreateValue.ListOfAccessCoordinates)
                            {
                                ECondition eCond = new ECondition();
                                eCond.Expression = new RpnItemList();
                                eCond.Expression.Add(accesCoordinates);
                                eConditionList.Add(eCond);
                            }

                        }
                    }
                }

                // For an EProgram this appends to the program's own ConditionList, so the wrapper
                // conditions stay in the program after the method returns.
                conditions.AddRange(eConditionList);

                foreach (ECondition eCondition in conditions)
                {
                    string unprocessedExpression = ProcessNextExpression(conditionHolder, eCondition, driver);
                    if (unprocessedExpression != null)
                    {
                        // Reports the name of the reference that could not be resolved. Resolution
                        // of later conditions stops here, although earlier ones have already been
                        // rewritten in place.
                        Error error = new Error(StringTable.ReadString(4598), unprocessedExpression);
                        SetRowNameIfNeaded(conditionHolder, error);
                        return error;
                    }

                    if (!IsExpressionSupported(eCondition))
                    {
                        Error error = new Error(StringTable.ReadString(4671));
                        SetRowNameIfNeaded(conditionHolder, error);
                        return error;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Only holders implementing IDataModelCommonProperties can give a row. For them the row
        /// name is their Id as text.
        /// </summary>
        private static void SetRowNameIfNeaded(object conditionHolder, Error error)
        {
            IDataModelCommonProperties dataModelHolder = conditionHolder as IDataModelCommonProperties;
            if (dataModelHolder != null)
            {
                error.RowName = dataModelHolder.Id.ToString();
            }
        }

        /// <summary>
        /// The order of the list sets the order in which errors are found. It runs parameters,
        /// resources, net commands, RVD items, the acquisition body and the RVD body. Net commands
        /// are reported against the resources sheet, and both bodies are reported against the
        /// acquisition-init sheet.
        /// </summary>
        private static List<Pair<object, P0435Functions>> GetValueAccessCoordinatesItems(Driver driver)
        {
            List<Pair<object, P0435Functions>> valueAccessCoordinatesItems = new List<Pair<object, P0435Functions>>();

            foreach (KeyValuePair<uint, ParameterSpecification> parameterIDValuePair in driver.Parameters)
            {
                ParameterSpecification parameterSpecification = parameterIDValuePair.Value;
                valueAccessCoordinatesItems.Add(new Pair<object, P0435Functions>(
                    parameterSpecification, P0435Functions.SHEET_4_MAIN_PARAMETERS));
            }

            foreach (KeyValuePair<uint, ResourceSpecification> latchNumberValuePair in driver.Resources)
            {
                ResourceSpecification latchSpecification = latchNumberValuePair.Value;
                valueAccessCoordinatesItems.Add(new Pair<object, P0435Functions>(
                    latchSpecification, P0435Functions.SHEET_4_RESOURCES));
            }

            foreach (KeyValuePair<uint, NetCommandSpecification> netCommandIDValuePair in driver.NetCommands)
            {
                NetCommandSpecification netCommandSpecification = netCommandIDValuePair.Value;
                valueAccessCoordinatesItems.Add(new Pair<object, P0435Functions>(
                        netCommandSpecification, P0435Functions.SHEET_4_RESOURCES));
            }

            foreach (RVDItemSpecification rvdItemSpecification in driver.RVDItems)
            {
                valueAccessCoordinatesItems.Add(new Pair<object, P0435Functions>(rvdItemSpecification,
                                    P0435Functions.SHEET_4_RVD));
            }

            valueAccessCoordinatesItems.Add(new Pair<object, P0435Functions>(driver.AutoAcquisitionBody,
                    P0435Functions.SHEET_4_DATA_ACQUISITION_INIT));

            valueAccessCoordinatesItems.Add(new Pair<object, P0435Functions>(
                driver.RVDBody, P0435Functions.SHEET_4_DATA_ACQUISITION_INIT));

            return valueAccessCoordinatesItems;
        }

        /// <summary>
        /// Rewrites the expression's items in place and returns null on success. Otherwise it
        /// returns a name for the first reference it could not resolve: the reference text, or a
        /// default label from the string table for a subtype it does not recognize.
        /// </summary>
        private static string ProcessNextExpression(object conditionHolder, ECondition eCondition, Driver driver)
        {
            RpnItemList rpnItemList = eCondition.Expression;
            foreach (RpnItem rpnItem in rpnItemList)
            {
                RpnOperatorAccessCoordinatesCrossReference accessCoordinatesCrossReference =
                    rpnItem as RpnOperatorAccessCoordinatesCrossReference;
                // Items that are neither cross-references nor value-write references are left
                // unchanged.
                if (accessCoordinatesCrossReference == null)
                {
                    RpnValueWriteReference writeOperationReference = rpnItem as RpnValueWriteReference;
                    if (writeOperationReference != null)
                    {
                        string unprocessedResult = ProcessExpressionWriteReference(writeOperationReference, driver);
                        if (unprocessedResult != null)
                        {
                            return unprocessedResult;
                        }
                    }

                    continue;
                }

                IValueAccessCoordinatesProperty referencedProp = null;
                // Stays as the default label only when the cross-reference is none of the four
                // handled subtypes. In that case referencedProp stays null and this label is
                // returned.
                string referenceName = StringTable.ReadString(4863);
                if (accessCoordinatesCrossReference as RpnOperatorSelfReference != null)
                {
                    referenceName = StringTable.ReadString(4918);
                    // A self reference points to the holder itself. It fails when the holder does
                    // not expose value access coordinates.
                    referencedProp = conditionHolder as IValueAccessCoordinatesProperty;
                }
                else
                {
                    RpnOperatorParameterReference parameterRef = accessCoordinatesCrossReference as RpnOperatorParameterReference;
                    if (parameterRef != null)
                    {
                        referenceName = parameterRef.Reference;
                        referencedProp = GetDataContainerForParameter(referenceName, driver);
                    }
                    else
                    {
                        RpnOperatorClientReference clientRef = accessCoordinatesCrossReference as RpnOperatorClientReference;
                        if (clientRef != null)
                        {
                            referenceName = clientRef.Reference;
                            referencedProp = GetDataContainerForResource(referenceName, driver);
                        }
                        else
                        {
                            RpnOperatorWriteReference writeRef = accessCoordinatesCrossReference as RpnOperatorWriteReference;
                            if (writeRef != null)
                            {
                                referenceName = writeRef.Reference;
                                referencedProp = GetDataContainerForWrite(referenceName, driver);
                            }
                        }
                    }
                }

                // A target that exists but has no coordinates is reported in the same way as a
                // missing target.
                if ((referencedProp == null) || (referencedProp.ValueAccessCoordinates == null))
                {
                    return referenceName;
                }

                // The signedness already set on the reference is kept over the signedness of the
                // target's coordinates. For example, a reference marked signed to an unsigned
                // parameter stays signed after the copy.
                bool? isSigned = null;
                if (accessCoordinatesCrossReference.AccessCoordinates != null)
                {
                    isSigned = accessCoordinatesCrossReference.AccessCoordinates.IsSigned;
                }

                // A binary clone is used so that changing the reference's coordinates, such as
                // IsSigned just below, does not change the target's own coordinates.
                accessCoordinatesCrossReference.AccessCoordinates = BinarizationHelpers.BinaryClone(
                    referencedProp.ValueAccessCoordinates) as AccessCoordinates;

                if (isSigned != null)
                {
                    accessCoordinatesCrossReference.AccessCoordinates.IsSigned = (bool)isSigned;
                }
            }

            return null;
        }

        /// <summary>
        /// A write condition must consist of exactly one RPN item. For example, a write condition
        /// with three items returns false, while a non-write condition passes whatever its length.
        /// </summary>
        static bool IsExpressionSupported(ECondition eCondition)
        {
            return !(eCondition.IsWriteCondition && (eCondition.Expression.Count != 1));
        }

        /// <summary>
        /// Linear scan by label; if labels repeat, the first match in the dictionary's enumeration
        /// order wins. It returns null when no label matches.
        /// </summary>
        static IValueAccessCoordinatesProperty GetDataContainerForParameter(string referenceName, Driver driver)
        {
            foreach (KeyValuePair<uint, ParameterSpecification> variableIDValuePair in driver.Parameters)
            {
                if (variableIDValuePair.Value.Label == referenceName)
                {
                    return variableIDValuePair.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as for parameters, but over resources. Resources pruned later are still
        /// present when this runs.
        /// </summary>
        static IValueAccessCoordinatesProperty GetDataContainerForResource(string referenceName, Driver driver)
        {
            foreach (KeyValuePair<uint, ResourceSpecification> latchNumberValuePair in driver.Resources)
            {
                if (latchNumberValuePair.Value.Label == referenceName)
                {
                    return latchNumberValuePair.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Write operations are keyed by name, so a direct key lookup replaces the label scan used
        /// for parameters and resources.
        /// </summary>
        static IValueAccessCoordinatesProperty GetDataContainerForWrite(string referenceName, Driver driver)
        {
            if (driver.WriteOperations.ContainsKey(referenceName))
            {
                WriteSpecification writeSpecification = driver.WriteOperations[referenceName];
                return writeSpecification;
            }

            return null;
        }

        /// <summary>
        /// Returns the reference name on failure, both when the write is unknown and when it gives
        /// no data value. On success it stores the value on the reference and returns null.
        /// </summary>
        static private string ProcessExpressionWriteReference(RpnValueWriteReference writeRef, Driver driver)
        {
            string unprocessedResult = writeRef.Reference;
            if (driver.WriteOperations.ContainsKey(unprocessedResult))
            {
                WriteSpecification writeSpecification = driver.WriteOperations[unprocessedResult];
                // The write's data value is asked for without any context arguments.
                DataValue dataValue = writeSpecification.GetDataValue(null, null);
                if (dataValue != null)
                {
                    writeRef.DataValue = dataValue;
                    return null;
                }
            }

            return unprocessedResult;
        }
    }
}
