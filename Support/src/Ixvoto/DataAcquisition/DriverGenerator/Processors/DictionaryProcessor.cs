using System;
using System.Collections.Generic;
using System.IO;

using Ixvoto.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
   /// <summary>
   /// Class used to parse and search the dictionary file in order to replace the literal strings with respective localized strings, if available
   /// </summary>
   public class DictionaryProcessor
   {
      /// <summary>
      /// Event for the progression of the operation
      /// </summary>
      public event EventHandler<EventArgs<Pair<int, int>>> OperationProgress;

      /// <summary>
      /// Dictionary of <string, <language, variable>>
      /// </summary>
      Dictionary<string, Dictionary<string, string>> m_dictionary;

      /// <summary>
      /// The file where to load the dictionary from
      /// </summary>
      string m_sDictionaryFilename;

      /// <summary>
      /// Keys without a localized string that are still written to the dictionary file
      /// </summary>
      private static string[] c_excludedEnglishStrings = new string[] { StringTable.ReadString(219103), StringTable.ReadString(21735) };

      /// <summary>
      /// Class constructor
      /// </summary>
      public DictionaryProcessor( string dictionaryFilename )
      {
         m_sDictionaryFilename = dictionaryFilename;
      }

      /// <summary>
      /// Extracts the given languages from all the sheets of the dictionary.
      /// </summary>
      /// <param name="languages">The languages (columns) which will be extracted</param>
      /// <returns>If any error occurs it returns an error, otherwise it returns null</returns>
      public Error ExtractLanguagesForCompact(string[] languages)
      {
         return extractLanguages(languages);
      }

      /// <summary>
      /// Extracts the given languages from the 'dizionario2' sheet of the dictionary.
      /// </summary>
      /// <param name="languages">The languages (columns) which will be extracted</param>
      /// <returns>If any error occurs it returns an error, otherwise it returns null</returns>
      public Error ExtractLanguagesFromDizionario2(string[] languages)
      {
         return extractLanguagesForTable(languages);
      }

      /// <summary>
      /// Extracts the specified languages contained in the dictionary, regardless of which table.
      /// </summary>
      /// <param name="languages">The languages to be extracted</param>
      /// <returns>If any error occurs it returns an error, otherwise it returns null</returns>
      private Error extractLanguages(string[] languages)
      {
         // Each extraction starts from an empty table, so only the keys of the latest extraction
         // remain.
         m_dictionary = new Dictionary<string, Dictionary<string, string>>();

         List<ExcelSheet> l_worksheets = loadWorksheets(m_sDictionaryFilename);

         foreach (ExcelSheet l_sheet in l_worksheets)
         {
            // Stops at the first sheet that reports an error. Entries read from earlier sheets,
            // and earlier rows of the failing sheet, stay in the table.
            Error l_error = extractLanguagesFromWorksheet(l_sheet, languages, null);
            if (l_error != null)
               return l_error;
         }

         return null;
      }

      /// <summary>
      /// Extracts the specified languages from the only table named 'dizionario2'.
      /// </summary>
      /// <param name="languages">The languages to be extracted</param>
      /// <returns>If any error occurs it returns an error, otherwise it returns null</returns>
      private Error extractLanguagesForTable(string[] languages)
      {
         m_dictionary = new Dictionary<string, Dictionary<string, string>>();

         List<ExcelSheet> l_worksheets = loadWorksheets(m_sDictionaryFilename);

         foreach (ExcelSheet l_sheet in l_worksheets)
         {
            // Only a sheet named exactly "dizionario2" that also has the key column is read. If no
            // sheet matches, the table stays empty and null is returned.
            if (l_sheet.HasColumn(StringTable.ReadString(219053)) == true && l_sheet.SheetName == "dizionario2")
            {
               // The key syntax check runs only on this path. The all-sheets extraction passes no
               // checker.
               Error l_error = extractLanguagesFromWorksheet(l_sheet, languages, new SyntaxChecker(StringHelper.HasDictionaryKeySyntax));
               if(l_error != null)
                  return l_error;
            }
         }
         return null;
      }

      /// <summary>
      /// Loads the worksheets within the given filename
      /// </summary>
      /// <param name="filename">The excel worksheet</param>
      /// <returns>The vector of sheets</returns>
      private List<ExcelSheet> loadWorksheets(string filename)
      {
         ExcelRW l_excelRW = new ExcelRW(filename);
         // Workbook progress is forwarded through this processor's own OperationProgress event.
         l_excelRW.OperationProgress += new EventHandler<EventArgs<Pair<int, int>>>(excelRW_OperationProgress);
         // attempting to open the excel workbook
         l_excelRW.Open();
         List<ExcelSheet> l_worksheets = l_excelRW.GetAllSheets();
         // The workbook is closed before the sheets are returned, so callers work only on the
         // sheets already read.
         l_excelRW.Close();

         return l_worksheets;
      }

      /// <summary>
      /// Loads all the languages in the given file
      /// </summary>
      /// <param name="sheet">The sheet to be parsed</param>
      /// <param name="languages">The languages to be extracted</param>
      /// <param name="rowSyntaxChecker">Delegate to a method that checks the syntax of the rows</param>
      /// <returns>If any error occurs it returns an error, otherwise it returns null</returns>
      private Error extractLanguagesFromWorksheet(ExcelSheet sheet, string[] languages, SyntaxChecker rowSyntaxChecker)
      {
         // A null iterator is not treated as an error. Only a returned notification flagged as an
         // error aborts the sheet.
         Notification l_rowIterator = sheet.BuildFastRowSearch(StringTable.ReadString(219053));

         if (l_rowIterator != null && l_rowIterator.IsError)
            return l_rowIterator as Error;

         // get the vector containing the indexing elements, which form the indexes for the
         // hash maps in the dictionary table
         List<string> l_indexerColumn = sheet.GetIndexerColumn();

         // Each value of the indexer column becomes a table key. Its inner map holds one entry per
         // requested language.
         foreach (string l_item in l_indexerColumn)
         {
            Error l_error = null;

            // fill up the hash map and set the key element, corresponding
            // to the first column, to have the value of the row it refers to
            Dictionary<string, string> l_temp = new Dictionary<string, string>();

            // attempt to save the indexes for the other keys (languages) in the hash map
            if (languages != null)
            {
               // retrieving the strings for the other keys (languages)
               foreach (string l_key in languages)
               {
                  // checking if this column exists
                  if (sheet.HasColumn(l_key) == false)
                     l_error = new Error(StringTable.ReadString(2890));

                  // The cell is read and stored even when the column check above has recorded an
                  // error. The row is then rejected after it has been added to the table.
                  string l_string = sheet.GetElement(l_key, l_item);
                  l_temp.Add(l_key, l_string);
               }
            }

            // checking the syntax of the english string
            if (rowSyntaxChecker != null && rowSyntaxChecker(l_item) == false)
               l_error = new Error(StringTable.ReadString(23513));

            // A repeated key keeps its first row. The duplicate error replaces any column or
            // syntax error set earlier for this row, because it is assigned last.
            if (m_dictionary.ContainsKey(l_item) == true)
               l_error = new Error(StringTable.ReadString(22193), l_item);

            else
               m_dictionary.Add(l_item, l_temp);

            // The error carries the row, the key column and the sheet. Processing ends at the
            // first failing row.
            if (l_error != null)
            {
               l_error.RowName    = l_item;
               l_error.ColumnName = StringTable.ReadString(219053);
               l_error.SheetName  = sheet.SheetName;
               return l_error;
            }
         }

         return null;
      }

      /// <summary>
      /// Saves the dictionary entries of the given language to a file
      /// </summary>
      /// <param name="filename">The filename where to save the dictionary</param>
      /// <param name="language">The language to save</param>
      public void Save(string filename, string language)
      {
         // Entries are written in the order the table enumerates its keys. Keys whose map lacks
         // the language are skipped.
         string l_content = string.Empty;

         foreach (string l_key in m_dictionary.Keys)
         {
            Dictionary<string, string> l_record = m_dictionary[l_key];
            if (l_record == null || l_record.ContainsKey(language) == false)
               continue;

            // getting the row
            string l_value = l_record[language];

            // does it have a localized element?
            if (string.IsNullOrEmpty(l_value) == false)
            {
               // Each line is the key, a separator and the localized value, then a terminator.
               l_content += l_key + StringTable.ReadString(3897) + l_value + StringTable.ReadString(7436);
            }
            else
            {
               // no localized version of this string, so it will default to english
               foreach (string l_excludedString in c_excludedEnglishStrings)
               {
                  // An empty translation is written only for keys in the excluded list, and
                  // without a value. All other keys with no translation are left out, so they fall
                  // back to the key text.
                  if (l_key == l_excludedString)
                  {
                     l_content += l_key + StringTable.ReadString(219046);
                  }
               }
            }
         }

         // create dictionary file and write the model content to it
         StreamWriter l_sw = new StreamWriter(filename);
         try
         {
            // The whole content is built in memory first, so the file is only opened for one
            // write. The file is created even when nothing qualifies.
            l_sw.Write(l_content);
         }
         finally
         {
            if (l_sw != null)
               l_sw.Dispose();
         }
      }

      /// <summary>
      /// Determines if the dictionary contains the given key
      /// </summary>
      /// <param name="key">The key to verify</param>
      /// <returns>True if the key is present, false if the key is not present</returns>
      public bool HasKey(string key)
      {
         // Throws if no extraction has run yet, because the table is created only by an
         // extraction.
         return m_dictionary.ContainsKey(key);
      }

      /// <summary>
      /// Gets the key for a given key and language
      /// </summary>
      /// <param name="key">The key (usually an english string)</param>
      /// <param name="language">The language where the key will be searched</param>
      /// <returns>The corresponding localized string or null if not found</returns>
      public string GetString(string key, string language)
      {
         // Also requires a prior extraction.
         if (m_dictionary.ContainsKey(key) == true)
         {
            Dictionary<string, string> l_strings = m_dictionary[key];
            if (l_strings.ContainsKey(language) == true)
            {
               return l_strings[language];
            }
         }
         // Null means the key is missing, or the language was not extracted. A stored empty string
         // is returned as is, so it is distinct from null.
         return null;
      }

      /// <summary>
      /// Raises the progress event, if anyone is listening
      /// </summary>
      /// <param name="current">Current row</param>
      /// <param name="max">Max row</param>
      private void onOperationProgress(int current, int max)
      {
         if (OperationProgress != null)
            OperationProgress(this, new EventArgs<Pair<int, int>>(new Pair<int, int>(current, max)));
      }

      /// <summary>
      /// Converts EventArgs['First Item' = current row, 'Second Item' = max row] to a EventArgs['Pair' of the previous type]
      /// </summary>
      /// <param name="sender">DictionaryProcessor</param>
      /// <param name="args">See main explanation</param>
      void excelRW_OperationProgress(object sender, EventArgs<Pair<int, int>> args)
      {
         // FirstItem is the current row and SecondItem the maximum.
         onOperationProgress(args.Value.FirstItem, args.Value.SecondItem);
      }
   }
}
