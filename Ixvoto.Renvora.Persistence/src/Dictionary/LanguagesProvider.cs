/*
 * Reads every row of Languages, ordered by id, into a list of id, name and culture entries,
 * opening a new dictionary connection for each call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Persistence.Dictionary
{
    /// <summary>
    /// The languages of the program's dictionary, from the Languages table.
    /// </summary>
    public class LanguagesProvider : ILanguagesProvider
    {
        private const string SELECT_LANGUAGES = "SELECT IDLanguage, Name, Culture FROM Languages ORDER BY IDLanguage";

        public List<LanguageEntry> GetLanguages()
        {
            List<LanguageEntry> languages = new List<LanguageEntry>();
            // The reader sits in the same using chain, so an empty table returns an empty list and
            // a failure disposes all three objects before it propagates.
            using (SqlConnection connection = DictionaryDataSource.Open())
            using (SqlCommand command = new SqlCommand(SELECT_LANGUAGES, connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    languages.Add(new LanguageEntry(Convert.ToInt32(reader["IDLanguage"]), Convert.ToString(reader["Name"]), Convert.ToString(reader["Culture"])));
                }
            }
            return languages;
        }
    }
}
