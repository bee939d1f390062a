/*
 * Loads the dictionary's labels for one language, either by its numeric id or by its culture code.
 * Both GetStrings overloads only choose a query and its parameter, and Read does the work: it
 * opens a new connection for each call, runs the parameterized query and turns each row into an
 * entry of module, label id and text. DictionaryKeyType reports that culture codes are the key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Persistence.Dictionary
{
    /// <summary>
    /// The labels of the program's dictionary, from the ModulesStrings table, keyed by the culture
    /// code of their language (Languages.Culture).
    /// </summary>
    public class DictionaryItemsProvider : IDictionaryItemsProvider
    {
        /// <summary>
        /// The join maps the culture code to its language id; a code with no language row gives an
        /// empty list.
        /// </summary>
        private const string SELECT_STRINGS_BY_CULTURE =
            "SELECT S.IDModule, S.IDDictionary, S.StringText FROM ModulesStrings S " +
            "INNER JOIN Languages L ON L.IDLanguage = S.IDLanguage WHERE L.Culture = @Culture";
        private const string SELECT_STRINGS_BY_LANGUAGE =
            "SELECT IDModule, IDDictionary, StringText FROM ModulesStrings WHERE IDLanguage = @IDLanguage";

        public DictionaryKeyTypeEnum DictionaryKeyType
        {
            get { return DictionaryKeyTypeEnum.CultureCodeAsString; }
        }

        public List<DictionaryItemEntry> GetStrings(int languageID)
        {
            return Read(SELECT_STRINGS_BY_LANGUAGE, new SqlParameter("@IDLanguage", languageID));
        }

        public List<DictionaryItemEntry> GetStrings(string cultureCode)
        {
            return Read(SELECT_STRINGS_BY_CULTURE, new SqlParameter("@Culture", cultureCode));
        }

        private static List<DictionaryItemEntry> Read(string sql, SqlParameter parameter)
        {
            List<DictionaryItemEntry> items = new List<DictionaryItemEntry>();
            // The connection, command and reader are disposed on every exit, including a failed
            // query, whose exception reaches the caller.
            using (SqlConnection connection = DictionaryDataSource.Open())
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.Add(parameter);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL text becomes an empty string, while a NULL module or label id
                        // makes Convert.ToInt32 throw.
                        items.Add(new DictionaryItemEntry(Convert.ToInt32(reader["IDModule"]), Convert.ToInt32(reader["IDDictionary"]), Convert.ToString(reader["StringText"])));
                    }
                }
            }
            return items;
        }
    }
}
