/*
 * Builds a table of access levels, one per parameter row of a sheet. The public
 * ExtractParamPermissions stores the version and the light-parameter flag in fields, gets the map
 * structure through the base helper, then hands off to the private overload. That overload walks
 * the indexer column and parses each row name as a parameter number. It reads the row's DAM
 * category, finds the parameter's linked value and protection categories in allValues, and asks
 * GetPermission for the level. Bad rows become notifications and a false result, but the walk goes
 * on, so one run reports every faulty row.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class ParamPermissionProcessor : MapBasedProcessor
    {
        private const string PARAM_SP = "SP";
        private const string PARAM_MU = "MU";
        private const string PARAM_PR = "PR";
        private const string PARAM_PH = "PH";

	    public const string DAMCATEGORY_VC = "VC";
        private const string PARAM_VP = "VP";
        public const string DAMCATEGORY_VD = "VD";
        private const string PARAM_TA = "TA";

        /// <summary>
        /// Access levels returned by GetPermission; VC, VP, VD and CA share the value 50, so those
        /// outcomes cannot be told apart in the resulting table.
        /// </summary>
        private const uint SP_ACCESS = 0xFF;   // 255
        private const uint MU_ACCESS = 0xE6;   // 230
        private const uint PR_ACCESS = 0xC8;   // 200
        private const uint PH_ACCESS = 0x64;   // 100
        private const uint VC_ACCESS = 0x32; //50
        private const uint VP_ACCESS = 0x32; //50
        private const uint VD_ACCESS = 0x32; //50
        private const uint TA_ACCESS = 0x46;   // 70
        /// <summary>
        /// Returned for PR rows whose highest protection category is 0, or 2 in light mode, and for
        /// VC, VP and VD rows whose linked value equals SP_ACCESS.
        /// </summary>
        private const uint CA_ACCESS = 0x32; //50 from CA parameter
        private const uint XX_ACCESS = 0x28;   // 40 
        private const uint NA_ACCESS = 0x0;

        /// <summary>
        /// Set by the public entry point before the private overload runs, which reads it to pick
        /// the DAM category column; calling that overload first would use a stale or null version.
        /// </summary>
        private P0435Version m_p0435Version;

        // light parameter usage
        private bool m_useLightParameters;
        
        // Constructor
        public ParamPermissionProcessor()
            : base()
        {
        }

        /// <summary>
        /// On a map-structure failure, permissions comes back null and no rows are read; otherwise
        /// the result is false if any row failed, yet permissions still holds every parsed row.
        /// </summary>
        public bool ExtractParamPermissions(ExcelSheet pmSheet, P0435Version p0435Version, Dictionary<uint, string> allValues, bool useLightParameters,
                                            bool fixTimeParametersMadness, out Dictionary<uint, uint?> permissions)
        {
            bool result = true;
            MapStructure mapStructure = null;

            m_p0435Version = p0435Version;
            m_useLightParameters = useLightParameters;

            // Starting from true, the &= leaves result equal to the helper's success flag.
            result &= GetMapStructure(pmSheet, p0435Version, fixTimeParametersMadness, out mapStructure);
            if (result)
            {
                result &= ExtractParamPermissions(pmSheet, mapStructure, allValues, out permissions);
            }
            else
            {
                permissions = null;
            }

            return result;
        }

        /// <summary>
        /// allValues maps parameter numbers to decimal strings and is used twice: keyed by the
        /// row's own number for the linked value, and keyed by protection slot numbers for
        /// protection categories.
        /// </summary>
        private bool ExtractParamPermissions(ExcelSheet sheet, MapStructure mapStructure, Dictionary<uint, string> allValues, out Dictionary<uint, uint?> permissions)
        {
            Notification lastRow = sheet.BuildFastRowSearch(SpecialColumnNames.PARAMETER_LABEL);

            List<string> rowIndexer = sheet.GetIndexerColumn();

            // A new dictionary per call, keyed by parameter number; each row must parse to a
            // distinct number, since Add throws on a repeated key.
            permissions = new Dictionary<uint, uint?>();

            bool result = true;

            foreach (string rowName in rowIndexer)
            {
                // A null result marks an unreadable row name; the row gets an ERROR_015
                // notification and no entry in permissions.
                uint? parameter = StringConversions.FromUnsignedDecimalToUInt32(rowName);

                if (parameter == null)
                {
                    Error error = new Error(strings.ERROR_015, rowName);
                    error.RowName = rowName;
                    error.ColumnName = SpecialColumnNames.PARAMETER_LABEL;
                    error.SheetName = sheet.SheetName;
                    AddNotification(error);

                    result = false;
                }
                else
                {
                    uint currentCompuPar = (uint)parameter;

                    // Resolved on every row from the stored version, and also reused as the column
                    // name in the ERROR_084 notification.
                    string damColumnName = P0435Translator.GetColumns(P0435Functions.COLUMN_4_DAM_CATEGORY, m_p0435Version);
                    
                    string damCategory = sheet.GetElement(damColumnName, rowName);

                    // Stays null when the parameter is absent from allValues, maps to null, or
                    // does not parse; VC, VP and VD rows then get a null permission.
                    uint? linkedValue = null;

                    if (allValues.ContainsKey(currentCompuPar))
                    {
                        string linkedValueString = allValues[currentCompuPar];

                        if (linkedValueString != null)
                        {
                            linkedValue = StringConversions.FromUnsignedDecimalToUInt32(linkedValueString);
                        }
                    }

                    uint[] protCategories = null;

                    // With no protection link, protCategories stays null, which only matters for
                    // PR rows, where it yields a null permission.
                    if (mapStructure.ProtectionLinks.ContainsKey(currentCompuPar))
                    {
                        uint protIndex = mapStructure.ProtectionLinks[currentCompuPar];

                        uint[] slots = null;
                        // If the linked index has vector info, its entries are the slots to read,
                        // for example index 7 with vector {12, 13} reads values 12 and 13;
                        // otherwise index 7 itself is the single slot.
                        if ((mapStructure.VectorInfo != null) && mapStructure.VectorInfo.ContainsKey(protIndex))
                        {
                            slots = mapStructure.VectorInfo[protIndex];

                            protCategories = new uint[slots.Length];
                        }
                        else
                        {
                            slots = new uint[] { protIndex };

                            protCategories = new uint[1];
                        }

                        int index = 0;

                        // index counts filled positions, and every slot must succeed to reach the
                        // end, so a completed array is fully filled; any slot that is missing,
                        // null or unparsable drops the whole array to null.
                        foreach (uint curPar in slots)
                        {
                            if (allValues.ContainsKey(curPar))
                            {
                                string firstCategoryString = allValues[curPar];

                                if (firstCategoryString != null)
                                {
                                    uint? firstCategory = StringConversions.FromUnsignedDecimalToUInt32(firstCategoryString);

                                    if (firstCategory != null)
                                    {
                                        protCategories[index] = (uint)firstCategory;

                                        ++index;
                                    }
                                    else
                                    {
                                        protCategories = null;

                                        break;
                                    }
                                }
                                else
                                {
                                    protCategories = null;

                                    break;
                                }
                            }
                            else
                            {
                                protCategories = null;

                                break;
                            }
                        }
                    }

                    // For example, a PR row whose slots read 1 and 2 gives a highest category of
                    // 2, which maps to CA_ACCESS in light mode and PH_ACCESS otherwise.
                    uint? access = GetPermission(damCategory, linkedValue, protCategories);

                    // A null access is stored as well, so the table has an entry for every parsed
                    // row, including failed ones.
                    permissions.Add(currentCompuPar, access);

                    if (access == null)
                    {
                        Error error = new Error(strings.ERROR_084, damCategory);
                        error.RowName = rowName;
                        error.ColumnName = damColumnName;
                        error.SheetName = sheet.SheetName;
                        AddNotification(error);

                        result = false;
                    }
                    else
                    {
                        // permission processed correctly
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a DAM category to an access level; null means the inputs needed for PR, VC, VP or
        /// VD were missing or out of range, and any unrecognised category falls through to
        /// XX_ACCESS instead.
        /// </summary>
        private uint? GetPermission(string damCategory, uint? linkedPermission, uint[] protCategories)
        {
            // Upper-casing and trimming let values such as " pr" or "Pr " match the PR case.
            damCategory = damCategory.ToUpper().Trim();

            switch (damCategory)
            {
                case PARAM_SP:
                    {
                        return SP_ACCESS;
                    }

                case PARAM_MU:
                    {
                        return MU_ACCESS;
                    }

                case PARAM_PR:
                    {
                        if (protCategories == null)
                        {
                            return null;
                        }
                        else
                        {
                            // Only the highest category counts; an empty vector leaves maxProt at
                            // 0 and so returns CA_ACCESS.
                            uint maxProt = 0;

                            foreach (uint currentProtCategory in protCategories)
                            {
                                if (maxProt < currentProtCategory)
                                {
                                    maxProt = currentProtCategory;
                                }
                            }

                            // Categories 1 and 3 give PR_ACCESS, 0 gives CA_ACCESS, 2 depends on
                            // light mode, and any value above 3 returns null.
                            if ((maxProt == 1) || (maxProt == 3))
                            {
                                return PR_ACCESS;
                            }
                            else if (maxProt == 0)
                            {
                                return CA_ACCESS;
                            }
                            else if (maxProt == 2)
                            {
                                if (m_useLightParameters)
                                {
                                    return CA_ACCESS;
                                }
                                else
                                {
                                    return PH_ACCESS;
                                }
                            }
                            else
                            {
                                // unexpected error
                                return null;
                            }
                        }
                    }

                case PARAM_PH:
                    {
                        return PH_ACCESS;
                    }

				case DAMCATEGORY_VC:
	            case PARAM_VP:
		        case DAMCATEGORY_VD:
                    {
                        // Only the linked value matters here: 255, equal to SP_ACCESS, returns
                        // CA_ACCESS, and any other parsed value such as 200 returns VC_ACCESS;
                        // both are 50.
                        if (linkedPermission == null)
                        {
                            return null;
                        }
                        else if (linkedPermission == SP_ACCESS)
                        {
                            // Condition from the specification
                            return CA_ACCESS;
                        }
                        else
                        {
                            return VC_ACCESS;
                        }
                    }

                case PARAM_TA:
                    {
                        return TA_ACCESS;
                    }

                // Unknown categories, including an empty cell, get XX_ACCESS (40) rather than
                // null, so they raise no ERROR_084 notification.
                default:
                    {
                        // unexpected case
                        return XX_ACCESS;
                    }
            }
        }

        /// <summary>
        /// The generic Run entry is not supported; this processor is driven through
        /// ExtractParamPermissions instead.
        /// </summary>
        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            throw new NotSupportedException();
        }
    }
}
