using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.Common;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Processor in charge of populate a type of specification in the Driver Class.
    /// </summary>
    /// <typeparam name="T">Type of specification to populate</typeparam>
    public abstract class DataModelProcessor<T> : DriverBuilderProcessor
        where T : ICompilable
    {
		/// <summary>
		/// Template method definition that releases the responsability of having to populate
		/// with the correct type. Example: For Parameters, the expected type is
		/// ParameterSpecification.
		/// </summary>
		/// <param name="item">New item to be added to driver</param>
		/// <param name="itemId">Primary key for item</param>
		protected abstract bool SpecializedBuilItem(ExcelSheet mainSheet, T item, string itemId);

	    /// <summary>
	    /// Method for defining how to get the object to be populated
	    /// </summary>
	    protected abstract bool GetItemObject(ExcelSheet mainSheet, string itemId, out T itemObject);

	    /// <summary>
	    /// Verification Method
	    /// </summary>
	    protected abstract bool CrossReferencesVerification(Driver driver);

		/// <summary>
		/// Main sheet name to walk through for item primary keys
		/// </summary>
		protected abstract string MainSheetName { get; }

		/// <summary>
		/// Column for the primary keys
		/// </summary>
		protected abstract string MainColumnIndex { get; }
    
		/// <summary>
		/// Mapping for the common properties: mandatory fields specified by all spec items
		/// </summary>
		protected abstract string[] CommonPropertiesMap { get; }
	
		/// <summary>
		/// Processes the populating of Driver model depending on template methods
		/// </summary>
		public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection,ref Driver driver)
		{
			// A processor whose sheet is absent has nothing to build and counts as success.
			if (MainSheetName == null || !sheetCollection.ContainsKey(MainSheetName))
				return true;

			try
			{
				
				ExcelSheet mainSheet = sheetCollection[MainSheetName];
				// The row lookup must be built on the key column before the indexer column can be
				// read; only an Error stops the run, warnings are just recorded.
				Notification notification = mainSheet.BuildFastRowSearch(MainColumnIndex);
				if (notification != null)
				{
					AddNotification(notification);
					if (notification is Error) 
						return false;
				}

				List<String> indexerColumn = mainSheet.GetIndexerColumn();

				Error err = null;
				
				foreach (string itemPrimaryKey in indexerColumn)
				{
					uint? itemPrimaryKeyUINT = StringConversions.FromUnsignedDecimalToUInt32(itemPrimaryKey);

					// The first key that is not an unsigned decimal stops the loop; the error is
					// reported once after the loop with the sheet name added.
					if (itemPrimaryKeyUINT == null)
					{
						err = new Error(StringTable.ReadString(1987), itemPrimaryKey);
						err.RowName = itemPrimaryKey;
						err.ColumnName = MainColumnIndex;
						break;
					}

					T itemObject;
					// Item failure returns at once without a sheet-level error, relying on
					// notifications the item steps already added.
					if (ProcessItem(mainSheet, out itemObject, itemPrimaryKey))
					{
						// Adding fails when the id is already used, so a repeated key stops the
						// run at the first duplicate.
						if (!driver.AddSpecification<T>(itemPrimaryKeyUINT.Value, itemObject))
						{
							err = new Error(StringTable.ReadString(2823), itemObject.KeyForStorage);
							err.RowName = itemPrimaryKey;
							err.ColumnName = String.Empty;
							break;
						}
					}
					else return false;
				}
					

				
				if (err != null)
				{
					err.SheetName = MainSheetName;
					AddNotification(err);
					return false;
				}
				
				// Cross references are checked only after every row was added, since they may
				// point at items further down the sheet.
				return CrossReferencesVerification(driver);
			}
			catch (ColumnNotFoundException e)
			{
				Error err = new Error(StringTable.ReadString(2890));
				err.SheetName = e.SheetName;
				err.ColumnName = e.ColumnName;
				AddNotification(err);
				return false;
			}
			catch (ItemNotFoundException e)
			{
				Error err = new Error(StringTable.ReadString(2919));
				err.SheetName = e.SheetName;
				err.ColumnName = e.ColumnName;
				err.RowName = e.RowName;
				AddNotification(err);
				return false;
			}
		}
    
		/// <summary>
		/// Force resourceId for all specifications
		/// </summary>
        protected bool FixResourceId<K>(SerializableDictionary<uint, K> dictionary)
            where K : ITranslatableSpecification, ITraceableSpecification, IDataModelCommonProperties
        {
            // Generate the unambigous type codes for all specifications
            List<K> specifications = new List<K>();
            foreach (KeyValuePair<uint, K> parameter in dictionary)
            {
                specifications.Add(parameter.Value);
            }
            // Type codes are worked out over all specifications at once, because ambiguity can
            // only be judged across the whole set.
            Error notification = CommonProcessors.GenerateUnambigousTypeCodes<K>(specifications, CompilerConfiguration.AllowMultipleResourceID.Value);

            if (notification != null)
            {
                notification.SheetName = MainSheetName;
                AddNotification(notification);
                return false;
            }
            return true;
        }
		
		private bool ProcessItem(ExcelSheet mainSheet, out T itemObject, string itemId)
		{
            itemObject = default(T);
			bool retCode = true;
            // The other steps still run after a failure here, so every problem in the row gets
            // reported; the result is the AND of all steps.
            retCode &= GetItemObject(mainSheet, itemId, out itemObject);

			// With no object there is nothing more to fill, and the lookup result alone decides.
			if (itemObject == null)
				return retCode;

			#region Common Properties of the Item
			IDataModelCommonProperties commonItem = itemObject as IDataModelCommonProperties;
			if (commonItem != null)
			{
				DataModelCommonPropertiesProcessor commonPropertiesProcessor = new DataModelCommonPropertiesProcessor(mainSheet, itemId, commonItem, CommonPropertiesMap);
				retCode &= commonPropertiesProcessor.Run();
				AddNotificationRange(commonPropertiesProcessor.NotificationList);
			}
			#endregion

			#region CompilableItem.DictionaryLinked (Special case for Special Multistate Parameters (type=6)).
			// If IDictionaryLinked must process the resource "DictionaryIndex". 
			IDictionaryLinked dictLinkedItem = itemObject as IDictionaryLinked;
			// Items that ask to skip linking keep no dictionary index resource even though they
			// implement the interface.
			if (dictLinkedItem != null && !dictLinkedItem.SkipDictionaryLinking)
			{
				DictionaryLinkedProcessor dictionaryLinkerProcessor = new DictionaryLinkedProcessor(mainSheet, itemId, (IDictionaryLinked)itemObject, CommonPropertiesMap, this.DictionaryProcessor, CompilerConfiguration.IgnoreMissingProgressive.Value);
				retCode &= dictionaryLinkerProcessor.Run();
				AddNotificationRange(dictionaryLinkerProcessor.NotificationList);
			}
			#endregion

			#region CompilableItem.MappedToolItem (TOOL_COMPATIBILITY)
			IToolCompatible itoolCompatible = itemObject as IToolCompatible;
			if (itoolCompatible != null)
			{
				Notification notification = CommonProcessors.ProcessToolCompatibility(itoolCompatible, mainSheet, itemId, this.P0435Version);
				if (notification != null)
				{
					AddNotification(notification);
					// Warnings from tool compatibility are recorded but do not fail the item.
					retCode &= !notification.IsError;
				}
			} 
			#endregion

			retCode &= this.SpecializedBuilItem(mainSheet, itemObject, itemId);

			return retCode;
		}
    }
}
