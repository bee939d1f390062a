/*
 * Provides the base classes for processors. Processor gathers Notification objects in a list owned
 * by each instance, and DriverBuilderProcessor wraps the abstract Run step in a gate. GetCondition
 * reads one cell, parses it with RpnConditionBuilder and records an Error that gives the sheet,
 * column and row when parsing yields nothing. RunAndCheckVersion is the entry point: it checks the
 * configured version and the driver's anagraphic lookup before Run is reached.
 */
using System;

using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public abstract class Processor
    {
        private System.Collections.Generic.List<Notification> _translatorNotificationsCollection;
        protected Processor()
        {
            _translatorNotificationsCollection = new System.Collections.Generic.List<Notification>();
        }
        /// <summary>
        /// Returns the live list, not a copy, so callers see notifications added later and can
        /// change the list themselves.
        /// </summary>
        public System.Collections.Generic.List<Notification> NotificationList
        {
            get
            {
                return _translatorNotificationsCollection;
            }
        }
        protected void AddNotification(Notification notification)
        {
            _translatorNotificationsCollection.Add(notification);
        }
        protected void AddNotificationRange(System.Collections.Generic.List<Notification> notificationRange)
        {
            _translatorNotificationsCollection.AddRange(notificationRange);
        }

        /// <summary>
        /// Returns null for an unparsable cell whether or not notifyErrors is set; the flag only
        /// controls whether the located Error is recorded. The parser's return value is ignored,
        /// and only a null condition counts as failure.
        /// </summary>
        protected ECondition GetCondition(ExcelSheet mainSheet, string itemId, string columnId, bool notifyErrors)
        {
            string conditionString = mainSheet.GetElement(columnId, itemId);
            ECondition condition;
            RpnConditionBuilder.TryParseCondition(conditionString, out condition);
            if ((condition == null) && notifyErrors)
            {
                Error conditionStringError = new Error(StringTable.ReadString(1758), conditionString);
                conditionStringError.SheetName = mainSheet.SheetName;
                conditionStringError.ColumnName = columnId;
                conditionStringError.RowName = itemId;
                AddNotification(conditionStringError);
            }
            return condition;
        }
    }

    public abstract class DriverBuilderProcessor : Processor
    {
        private DictionaryProcessor _dictionaryProcessor;
        private CompilerConfiguration _compilerConfiguration;
        public abstract Boolean Run(ref System.Collections.Generic.Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver);
        protected DriverBuilderProcessor()
        {
        }
        public bool RunAndCheckVersion(ref System.Collections.Generic.Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
        {
            Error errorItem;
            // A missing CompilerConfiguration also reads as Unrecognized, so Run is skipped and
            // false is returned without any notification being added.
            if (this.P0435Version == P0435Version.Unrecognized)
            {
                return false;
            }
            // With a null driver the anagraphics check is skipped and Run still executes; a
            // subclass can turn the check off by overriding CheckAnagraphics.
            if (driver != null && CheckAnagraphics)
            {
                //If anagraphics table is used exist
                if (driver.Anagraphics == null || driver.Anagraphics.AnagraphicLookup == null)
                {
                    errorItem = new Error(StringTable.ReadString(1885));
                    AddNotification(errorItem);
                    return false;
                }
            }              
            return Run(ref sheetCollection, ref driver);
        }
        public DictionaryProcessor DictionaryProcessor
        {
            get { return _dictionaryProcessor; }
            set { _dictionaryProcessor = value; }
        }

        public CompilerConfiguration CompilerConfiguration
        {
            get { return _compilerConfiguration; }
            set { _compilerConfiguration = value; }
        }

        protected P0435Version P0435Version
        {
            get
            {
                if (_compilerConfiguration != null)
                    return _compilerConfiguration.P0435Version;
                return P0435Version.Unrecognized;
            }
        }

        protected virtual bool CheckAnagraphics { get { return true; } }
    }
}
