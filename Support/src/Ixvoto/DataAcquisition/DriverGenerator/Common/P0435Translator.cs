/*
 * Translates an abstract P0435Functions key into the sheet name, column header, marker string or
 * column-name table used by a given P0435Version, so that callers can address V3_16 and V4_1
 * documents through the same keys. Each public getter switches on the version to pick one of two
 * parallel static arrays of pairs. It passes that array and the key to Get, which scans linearly
 * and returns the first matching value, or null when there is no match. An unsupported version
 * throws before any lookup. All state is static and is set once by field initializers, which run
 * in textual order, so the table arrays must stay declared above the pair arrays that reference
 * them.
 */
using System;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    public static class P0435Translator
    {
        // CLIENTS EXISTENCE_CONDITION
        public static string[] P04353_CLIENT_EXISTENCE_CONDITION_COLUMNS = new string[] { "ClientIdx", "ID" };
        /// <summary>
        /// Five-slot layout shared by the client, parameter and RVD tables. The slots are read by
        /// position, so every version's arrays must keep the same order for a caller that indexes
        /// the result without checking which version it asked for.
        /// </summary>
        private static string[] TABLE_4_CLIENT_V3_16 = new string[] { "INDICE_STANDARD", "ID_CLIENT", "DESCRIZIONE_CLIENT", "PROGRESSIVO", "TYPE_CODE" };
        /// <summary>
        /// The third slot is DESCRIZIONE_PARAMETRO here but DESCRIZIONE_CLIENT in the V4_1
        /// parameter table, matching what COLUMN_4_PARAM_DESCRIPTION resolves to in each version.
        /// The fifth slot is null, so callers must handle a null column name.
        /// </summary>
        private static string[] TABLE_4_PARAMETER_V3_16 = new string[] { "INDICE_STANDARD", "ID_CLIENT", "DESCRIZIONE_PARAMETRO", "PROGRESSIVO", null };
        private static string[] TABLE_4_MEASUREMENT_UNIT_V3_16 = new string[] { "ID_UNITA_MISURA", "ID_UNITA_MISURA" };
        /// <summary>
        /// Unlike the other two-slot tables, the two slots here differ: DPE_CONDIZIONE_COPPIA_CAMPI
        /// comes first and ID_CONDIZIONE_COPPIA_CAMPI second, while V4_1 uses the ID name in both
        /// slots.
        /// </summary>
        private static string[] TABLE_4_VALUE_CONDITION_V3_16 = new string[] { "DPE_CONDIZIONE_COPPIA_CAMPI", "ID_CONDIZIONE_COPPIA_CAMPI" };

        /// <summary>
        /// Same contents as the V3_16 client table but a separate instance, so an edit to one
        /// version does not reach the other.
        /// </summary>
        private static string[] TABLE_4_CLIENT_V4_1 = new string[] { "INDICE_STANDARD", "ID_CLIENT", "DESCRIZIONE_CLIENT", "PROGRESSIVO", "TYPE_CODE" };
        private static string[] TABLE_4_PARAMETER_V4_1 = new string[] { "INDICE_STANDARD", "ID_CLIENT", "DESCRIZIONE_CLIENT", "PROGRESSIVO", null };
        private static string[] TABLE_4_EXISTENCE_V4_1 = new string[] { "ID_CONDIZIONE_ESISTENZA", "ID_CONDIZIONE_ESISTENZA" };
        private static string[] TABLE_4_MEASUREMENT_UNIT_V4_1 = new string[] { "ID_UNITA_MISURA", "ID_UNITA_MISURA" };
        private static string[] TABLE_4_VALUE_CONDITION_V4_1 = new string[] { "ID_CONDIZIONE_COPPIA_CAMPI", "ID_CONDIZIONE_COPPIA_CAMPI" };
        /// <summary>
        /// This table has no V3_16 counterpart; TABLES_BY_FUNCTIONS_V3_16 maps
        /// TABLE_4_ERROR_CONDITION to null instead.
        /// </summary>
        private static string[] TABLE_4_ERROR_CONDITION_V4_1 = new string[] { "ERROR_CONDITION", "ERROR_CONDITION" };
        /// <summary>
        /// This array is shared by both versions' table lists, so an edit here changes the RVD
        /// table for V3_16 and V4_1 alike. Only the first two slots hold names; the other three are
        /// null.
        /// </summary>
        private static string[] TABLE_4_RVD = new string[] { "INDICE_STANDARD", "ID_CLIENT", null, null, null };



        /// <summary>
        /// Example: with MODELS_LIST and V4_1, the V4_1 list is scanned past TIMEOUT_AND_BUFFER and
        /// MASK_NUMBER, and the third pair matches, giving "02.02.MODELLI". The same key with V3_16
        /// gives "02.07.MODELLI". SHEET_4_DATA_ACQUISITION_INIT with V3_16 gives null.
        /// </summary>
        public static string GetSheet(P0435Functions sheetByFunction, P0435Version version)
        {
            switch (version)
            {
                case P0435Version.V3_16:
                    return Get<string>(sheetByFunction, SHEET_BY_FUNCTIONS_V3_16);
                case P0435Version.V4_1:
                    return Get<string>(sheetByFunction, SHEET_BY_FUNCTIONS_V4_1);
                default:
                    // Reached for any enum value other than the two listed, including integers
                    // cast to P0435Version. All four getters throw the same message, so it does
                    // not tell which lookup failed.
                    throw new Exception("SV_UNSUPPORTED_P0435_VERSION");
            }
        }

        /// <summary>
        /// In V4_1, several keys share one header: COLUMN_4_MICRONET_WRITE_COMMAND and
        /// COLUMN_4_MICRONET_COMMAND both give MICRONET_COMMAND. COLUMN_4_MODBUS_COMMAND gives null
        /// under V3_16 because that list has no entry for it.
        /// </summary>
        public static string GetColumns(P0435Functions sheetByFunction, P0435Version version)
        {
            switch (version)
            {
                case P0435Version.V3_16:
                    return Get<string>(sheetByFunction, COLUMNS_BY_FUNCTIONS_V3_16);
                case P0435Version.V4_1:
                    return Get<string>(sheetByFunction, COLUMNS_BY_FUNCTIONS_V4_1);
                default:
                    throw new Exception("SV_UNSUPPORTED_P0435_VERSION");
            }
        }

        /// <summary>
        /// Callers that build or split P0435 strings should take separators and markers from here
        /// rather than literals. For example, the write-operations separator is ";" under V3_16 but
        /// "," under V4_1, so a literal would break on the other version.
        /// </summary>
        public static string GetString(P0435Functions stringByFunction, P0435Version version)
        {
            switch (version)
            {
                case P0435Version.V3_16:
                    return Get<string>(stringByFunction, STRINGS_BY_FUNCTIONS_V3_16);
                case P0435Version.V4_1:
                    return Get<string>(stringByFunction, STRINGS_BY_FUNCTIONS_V4_1);
                default:
                    throw new Exception("SV_UNSUPPORTED_P0435_VERSION");
            }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so a caller that writes into the result
        /// changes every later lookup of that key for that version; with TABLE_4_RVD, it changes
        /// the lookup for both versions. TABLE_4_ERROR_CONDITION under V3_16 returns null.
        /// </summary>
        public static string[] GetTable(P0435Functions tableByFunction, P0435Version version)
        {
            switch (version)
            {
                case P0435Version.V3_16:
                    return Get<string[]>(tableByFunction, TABLES_BY_FUNCTIONS_V3_16);
                case P0435Version.V4_1:
                    return Get<string[]>(tableByFunction, TABLES_BY_FUNCTIONS_V4_1);
                default:
                    throw new Exception("SV_UNSUPPORTED_P0435_VERSION");
            }
        }


        /// <summary>
        /// SHEET_4_MAIN_PARAMETERS and SHEET_4_PARAM_MANAGER map to the same sheet here, so either
        /// key reaches it. SHEET_4_DATA_ACQUISITION_INIT is absent, so it yields null for V3_16.
        /// </summary>
        static Pair<P0435Functions, string>[] SHEET_BY_FUNCTIONS_V3_16 = new Pair<P0435Functions, string>[]
        {
            // implicit sheets are listed ( because used in one line [ex. sheet][cells] ) only in the first valid version
            // implicit sheets are not truly useful but to permit to code 'translations' we must think that the
            // sheet name can be retrieved by function

            new Pair<P0435Functions, string>(P0435Functions.TIMEOUT_AND_BUFFER, "02.01.TIMEOUT_CLIENT"),
            new Pair<P0435Functions, string>(P0435Functions.MASK_NUMBER, "02.06.MASCHERE"),
            new Pair<P0435Functions, string>(P0435Functions.MODELS_LIST, "02.07.MODELLI"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_DEFAULT_VALUE, "07.A.VALORI_DEFAULT"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_PARAM_PERMISSION, "07.B.AUTORIZZAZIONI"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_MAIN_PARAMETERS, "07.C.PARAM_PRINCIPALI_P018"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_RESOURCES, "02.10.RISORSE"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_RVD, "02.12.VARIABILI_RITORNO"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_PARAM_MANAGER, "07.C.PARAM_PRINCIPALI_P018"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_3_WRITE, "02.11.SCRITTURE")

        };


        /// <summary>
        /// TIMEOUT_AND_BUFFER and MASK_NUMBER point to one sheet in this version, while V3_16 keeps
        /// them on separate sheets. Code that reads both must not assume the two sheet names are
        /// distinct.
        /// </summary>
        static Pair<P0435Functions, string>[] SHEET_BY_FUNCTIONS_V4_1 = new Pair<P0435Functions, string>[]
        {
            // implicit sheets are listed ( because used in one line [ex. sheet][cells] ) only in the first valid version
            // implicit sheets are not truly useful but to permit to code 'translations' we must think that the
            // sheet name can be retrieved by function

            new Pair<P0435Functions, string>(P0435Functions.TIMEOUT_AND_BUFFER, "02.01.TIM_BUF_CLIENT"),
            new Pair<P0435Functions, string>(P0435Functions.MASK_NUMBER, "02.01.TIM_BUF_CLIENT"),
            new Pair<P0435Functions, string>(P0435Functions.MODELS_LIST, "02.02.MODELLI"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_DEFAULT_VALUE, "07.A.VALORI_DEFAULT"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_PARAM_PERMISSION, "07.B.AUTORIZZAZIONI"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_MAIN_PARAMETERS, "07.C.PARAM_PRINCIPALI_BASE"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_RESOURCES, "02.10.RISORSE"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_RVD, "02.10.VARIABILI_RITORNO"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_DATA_ACQUISITION_INIT, "07.E.INIT_PARAM_DATA_ACQUISITION"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_4_PARAM_MANAGER, "07.C.PARAM_PRINCIPALI_BASE"),
            new Pair<P0435Functions, string>(P0435Functions.SHEET_3_WRITE, "02.11.SCRITTURE")

        };


        /// <summary>
        /// Only the first pair for a key is ever reached, because Get stops at the first match. A
        /// key added twice would silently keep its earlier value, so replace an existing pair
        /// rather than appending a new one.
        /// </summary>
        static Pair<P0435Functions, string>[] COLUMNS_BY_FUNCTIONS_V3_16 = new Pair<P0435Functions, string>[]
        {
            new Pair<P0435Functions, string>(P0435Functions.MODEL_NAME, "MODELLO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_RESOURCE_TYPE, "TIPO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_STANDARD_INDEX, "INDICE_STANDARD"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_DAM_CATEGORY, "CATEGORIA_DAM"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_COMMAND, "MICRONET_COMMAND"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_WRITE_COMMAND, "MICRONET_WRITE_COMMAND"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_ADDRESS, "INDIRIZZO_MICRONET"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_SIZE_SUBADRRESS, "DIMENSIONE_O_SUB-INDIRIZZO_MICRONET"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MODBUS_ADDRESS, "INDIRIZZO_MODBUS"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_FILTER, "FILTRO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_COMPLEMENTED, "COMPLEMENTATO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_PM_NAME, "NOME_PM_MICRONET"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MODBUS_PM_NAME, "NOME_PM_MODBUS"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_DECIMAL_POSITION, "POSIZIONE_DECIMALE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_READ_WRITE_PROPERTY, "PROPRIETA_L/S"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_LOW_LIMIT, "LIMITE_INFERIORE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_HIGH_LIMIT, "LIMITE_SUPERIORE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_TYPE_CODE, "TYPE_CODE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_PARAMETER_GROUPS, "GRUPPI_PARAMETRO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_RENVORA_PROPERTIES, "PROPRIETA_RENVORA"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_WRITE_SEQUENCE, "SEQUENZA_SCRITTURA"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_CLIENT_DESCRIPTION, "DESCRIZIONE_CLIENT"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_PARAM_DESCRIPTION, "DESCRIZIONE_PARAMETRO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_PROGRESSIVE, "PROGRESSIVO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_EXCLUDE_FROM, "ESCLUDI_DA"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_ERROR_CONDITION, "ERROR_CONDITION"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_UNIT, "ID_UNITA_MISURA")
        };

        /// <summary>
        /// Differs from V3_16 in the header text for several keys, for example PROPRIETA_R/W
        /// instead of PROPRIETA_L/S, CATEGORIA_DAM_PCP instead of CATEGORIA_DAM, and
        /// WRITE_SEQUENCE_F_06_16 instead of SEQUENZA_SCRITTURA. It also adds
        /// COLUMN_4_MODBUS_COMMAND, which V3_16 lacks.
        /// </summary>
        static Pair<P0435Functions, string>[] COLUMNS_BY_FUNCTIONS_V4_1 = new Pair<P0435Functions, string>[]
        {
            new Pair<P0435Functions, string>(P0435Functions.MODEL_NAME, "MODELLO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_RESOURCE_TYPE, "TIPO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_STANDARD_INDEX, "INDICE_STANDARD"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_DAM_CATEGORY, "CATEGORIA_DAM_PCP"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_COMMAND, "MICRONET_COMMAND"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_WRITE_COMMAND, "MICRONET_COMMAND"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_ADDRESS, "INDIRIZZO_MICRONET_ASINCRONO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_SIZE_SUBADRRESS, "DIMENSIONE_PARAMETRO_MICRONET"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MODBUS_ADDRESS, "INDIRIZZO_REGISTRO_SINCRONO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_FILTER, "FILTRO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MODBUS_COMMAND, "MODBUS_READ_COMMAND_F_01_02_03_04"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_COMPLEMENTED, "COMPLEMENTATO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MICRONET_PM_NAME, "NOME_PM_MICRONET"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_MODBUS_PM_NAME, "NOME_PM_MODBUS"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_DECIMAL_POSITION, "POSIZIONE_DECIMALE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_READ_WRITE_PROPERTY, "PROPRIETA_R/W"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_LOW_LIMIT, "LIMITE_INFERIORE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_HIGH_LIMIT, "LIMITE_SUPERIORE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_TYPE_CODE, "TYPE_CODE"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_PARAMETER_GROUPS, "GRUPPI_PARAMETRO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_RENVORA_PROPERTIES, "PROPRIETA_RENVORA"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_WRITE_SEQUENCE, "WRITE_SEQUENCE_F_06_16"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_CLIENT_DESCRIPTION, "DESCRIZIONE_CLIENT"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_PARAM_DESCRIPTION, "DESCRIZIONE_CLIENT"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_PROGRESSIVE, "PROGRESSIVO"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_EXCLUDE_FROM, "ESCLUDI_DA"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_ERROR_CONDITION, "ERROR_CONDITION"),
            new Pair<P0435Functions, string>(P0435Functions.COLUMN_4_UNIT, "ID_UNITA_MISURA")
        };


        /// <summary>
        /// Holds references to the TABLE_4_* arrays above, captured when the static initializers
        /// run. Because those run top to bottom, moving this list above the arrays it names would
        /// store null in each entry. The explicit null for TABLE_4_ERROR_CONDITION returns the same
        /// result as leaving the key out.
        /// </summary>
        static Pair<P0435Functions, string[]>[] TABLES_BY_FUNCTIONS_V3_16 = new Pair<P0435Functions, string[]>[]
        {
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_CLIENT, TABLE_4_CLIENT_V3_16),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_PARAMETER, TABLE_4_PARAMETER_V3_16),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_EXISTENCE, P04353_CLIENT_EXISTENCE_CONDITION_COLUMNS),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_MEASUREMENT_UNIT, TABLE_4_MEASUREMENT_UNIT_V3_16),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_VALUE_CONDITION, TABLE_4_VALUE_CONDITION_V3_16),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_ERROR_CONDITION, null),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_RVD, TABLE_4_RVD)
        };

        /// <summary>
        /// Same key set and order as the V3_16 list, but every key maps to a non-null array.
        /// </summary>
        static Pair<P0435Functions, string[]>[] TABLES_BY_FUNCTIONS_V4_1 = new Pair<P0435Functions, string[]>[]
        {
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_CLIENT, TABLE_4_CLIENT_V4_1),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_PARAMETER, TABLE_4_PARAMETER_V4_1),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_EXISTENCE, TABLE_4_EXISTENCE_V4_1),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_MEASUREMENT_UNIT, TABLE_4_MEASUREMENT_UNIT_V4_1),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_VALUE_CONDITION, TABLE_4_VALUE_CONDITION_V4_1),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_ERROR_CONDITION, TABLE_4_ERROR_CONDITION_V4_1),
            new Pair<P0435Functions, string[]>(P0435Functions.TABLE_4_RVD, TABLE_4_RVD)
        };

        // strings useful to compose some P0435 strings
        static Pair<P0435Functions, string>[] STRINGS_BY_FUNCTIONS_V3_16 = new Pair<P0435Functions, string>[]
        {
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_NET_ADDRESS_MARKER, "Net"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_PASSWORD_MARKER, "Pwd"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_WRITE_OPERATIONS_SEPARATOR, ";"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_DEFROST_MARKER, "SBR"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_COMPRESSOR_MARKER, "CPR"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_DOOR_MARKER, "Door"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_FAN_MARKER, "Fan")
        };

        /// <summary>
        /// Several markers differ from V3_16 in spelling or case: "NET" versus "Net", "Defrost"
        /// versus "SBR", and "Compressor" versus "CPR". The password, door and fan markers are the
        /// same in both versions.
        /// </summary>
        static Pair<P0435Functions, string>[] STRINGS_BY_FUNCTIONS_V4_1 = new Pair<P0435Functions, string>[]
        {
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_NET_ADDRESS_MARKER, "NET"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_PASSWORD_MARKER, "Pwd"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_WRITE_OPERATIONS_SEPARATOR, ","),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_DEFROST_MARKER, "Defrost"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_COMPRESSOR_MARKER, "Compressor"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_DOOR_MARKER, "Door"),
            new Pair<P0435Functions, string>(P0435Functions.STRING_4_FAN_MARKER, "Fan")
        };


        /// <summary>
        /// Generic function to retrieve the element based on the SheetByFunctions/ColumnByFunctions
        /// </summary>
        private static T Get<T>(P0435Functions functionType, Pair<P0435Functions, T>[] functionsArray)
        {
            // Compares FirstItem to the key with enum equality and returns on the first match, so
            // each call costs at most one pass over the array. Passing a null array would throw
            // when the foreach enumerates it.
            foreach (Pair<P0435Functions, T> entry in functionsArray)
                if (entry.FirstItem == functionType)
                    return entry.SecondItem;

            // default(T) is null for both string and string[], the only types used here, so a
            // missing key and a key mapped to null both come back as null, and callers must check
            // for it.
            return default(T);
        }


    }
}
