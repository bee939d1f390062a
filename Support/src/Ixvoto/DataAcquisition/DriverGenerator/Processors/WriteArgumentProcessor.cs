/*
 * Turns write-argument rows of a driver spreadsheet into WriteArgumentSpecification objects. Only
 * rows whose Type column equals one string-table value are built. Their attributes column is split
 * on semicolons and each attribute is matched against the prefix/suffix rules in TypeMaping. The
 * number rule creates the specification by dispatching again through NumMaping, while the bound
 * rules attach conditions to it. One specification is passed by reference through all attributes
 * of a row, so any handler that leaves it null makes the row fail with a reported error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.Common;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class WriteArgumentProcessor : DataModelProcessor<WriteArgumentSpecification>
    {
        private const string LIVE = "LIVE";
        private const string VARIABLE = "variable";
        private const string SIGNED = "SIGNED";
        private const string UNSIGNED = "UNSIGNED";
        private const int typeSetIdx = 0;
        private const int timeSetIdx = 1;
        private const int numSetIdx = 2;
        private static PatternRule[] TypeMaping;
        private static PatternRule[] NumMaping;
        private static TimeEncodingRule[] ParamTypeArr;

        public WriteArgumentProcessor()
        {
        }

        /// <summary>
        /// Builds the three rule tables once. Order inside each table is the match order, because
        /// MapDataType stops at the first rule whose prefix and suffix fit, so an earlier rule that
        /// also fits a later rule's expressions hides it.
        /// </summary>
        static WriteArgumentProcessor()
        {
            TypeMaping = new PatternRule[3] {
                new PatternRule("number","",delegate(string expression,ref WriteArgumentSpecification item)
                {
                    BuildNumber(expression,ref item);
                }
               ),
                new PatternRule(StringTable.ReadString(214781),"",delegate(string expression,ref WriteArgumentSpecification item)
                {
                    BuildHighBound(expression,ref item);
                }
                ),
                new PatternRule(StringTable.ReadString(214792),"",delegate(string expression,ref WriteArgumentSpecification item)
                {
                    BuildLowBound(expression,ref item);
                }
                )
            };

            NumMaping = new PatternRule[4] {
                new PatternRule(StringTable.ReadString(214801),StringTable.ReadString(4190),delegate(string expression,ref WriteArgumentSpecification item)
                {
                    BuildNumericFormat(expression,ref item);
                }
                ),

                new PatternRule(StringTable.ReadString(214810),StringTable.ReadString(4190),delegate(string expression,ref WriteArgumentSpecification item)
                {
                    BuildBoolean(expression,ref item);
                }
                ),
                new PatternRule(StringTable.ReadString(214821),StringTable.ReadString(4190),delegate(string expression,ref WriteArgumentSpecification item)
                {
                    BuildStringArray(expression,ref item);
                }
                ),

                new PatternRule(StringTable.ReadString(214836),StringTable.ReadString(4190),delegate(string expression,ref WriteArgumentSpecification item)
                {
                    BuildTime(expression,ref item);
                }
                )
             };

             // Keywords allowed inside a time expression, each with the TimeEncode it appends;
             // BuildTime compares them exactly and case-sensitively.
             ParamTypeArr = new TimeEncodingRule[8]{
                new TimeEncodingRule(StringTable.ReadString(214847), TimeEncode.DECODE), 
                new TimeEncodingRule(StringTable.ReadString(214852), TimeEncode.ENCODE),
                new TimeEncodingRule(StringTable.ReadString(214857), TimeEncode.ENCODE_DATE),
                new TimeEncodingRule(StringTable.ReadString(214862), TimeEncode.ENCODE_TIME_OF_DAY),
                new TimeEncodingRule(StringTable.ReadString(214867), TimeEncode.ENCODE_YEAR),
                new TimeEncodingRule(StringTable.ReadString(214872), TimeEncode.ENCODE_YEAR_DAY),
                new TimeEncodingRule(StringTable.ReadString(214877), TimeEncode.ENCODE_TIME_DAY_YEAR),
                new TimeEncodingRule(StringTable.ReadString(214882), TimeEncode.TIMEZONE)
             };
        }


        /// <summary>
        /// Sets the item's Id from another column of the same row and never rejects the item.
        /// </summary>
        protected override bool SpecializedBuilItem(ExcelSheet mainSheet, WriteArgumentSpecification item, string itemId)
        {
            bool isValid=true;
            item.Id = mainSheet.GetElement(StringTable.ReadString(2944), itemId);
            return isValid;
        }

        /// <summary>
        /// Rows of any other type give no object yet still report success, so they are skipped
        /// without an error.
        /// </summary>
        protected override bool GetItemObject(ExcelSheet mainSheet, string itemId, out WriteArgumentSpecification itemObject)
        {
            string typeRepresentation = mainSheet.GetElement("Type", itemId);
            if (typeRepresentation != StringTable.ReadString(214667))
            {
                itemObject = null;
                return true;
            }
            else
                return BuildTypeItem(mainSheet, out itemObject, itemId);
        }

        /// <summary>
        /// No check against the rest of the driver is made, so this step always passes.
        /// </summary>
        protected override bool CrossReferencesVerification(Driver driver)
        {
            return true;
        }

        protected override string MainSheetName
        {
            get
            {
                return StringTable.ReadString(5443);
            }
        }

        protected override string MainColumnIndex
        {
            get { return "b"; }
        }


        protected override string[] CommonPropertiesMap
        {
            get { return CommonMaps.WRITE_ARGUMENTS_PROPERTIES_MAP; }
        }


        /// <summary>
        /// Attributes run left to right against the same item. A number attribute must come before
        /// any bound attribute, since bounds need an existing numeric specification: number then
        /// high bound gives a numeric spec with HighBound set, while the reverse order fails on the
        /// bound. Empty parts, such as after a trailing semicolon, are skipped.
        /// </summary>
        private bool BuildTypeItem(ExcelSheet driverSheet, out WriteArgumentSpecification item, string itemId)
        {
            bool isValid = true;
            string attributesElement = driverSheet.GetElement(StringTable.ReadString(3040), itemId);
            string[] itemAttributes = attributesElement.Split(new char[]{';'});

            item = null;

            foreach(string attribute in itemAttributes)
            {
                if (attribute.Length == 0)
                {
                    continue;
                }

                isValid &= MapDataType(TypeMaping, attribute, ref item);

                // The first failing attribute logs one error tied to the sheet, the attributes
                // column and the row id, then stops the loop.
                if (!isValid)
                {
                    Error error=new Error("Expression \"{0}\" does not match", new string[] {attribute});
                    error.SheetName=driverSheet.SheetName;
                    error.ColumnName=StringTable.ReadString(3040);
                    error.RowName=itemId;
                    AddNotification(error);
                    break;
                }
            }

            return isValid;
        }


        /// <summary>
        /// True only when a rule matched and its handler left a non-null item. The first matching
        /// rule decides alone: a failing handler is not retried with later rules, and with no match
        /// the item is left untouched and false is returned.
        /// </summary>
        private static bool MapDataType(PatternRule[] mapList, string expression, ref WriteArgumentSpecification item)
        {
            bool found = false;
            foreach (PatternRule list in mapList)
            {
                if (list.TryMatch(expression, ref item))
                {
                    found = item != null;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Drops whatever earlier attributes built and rebuilds from the text after the prefix
        /// using NumMaping; when no numeric rule matches, argSpec stays null and the outer match
        /// fails.
        /// </summary>
        private static void BuildNumber(string expression, ref WriteArgumentSpecification argSpec)
        {
            argSpec = null;
            MapDataType(NumMaping, expression, ref argSpec);
        }

        /// <summary>
        /// Needs exactly three comma-separated fields: an unsigned decimal size, SIGNED or
        /// UNSIGNED, and a signed decimal power of ten. For example, "16,SIGNED,-2" gives HasSign
        /// true, PowerOfTen -2 and the BinaryDataSize that NumericDataValue reports for (true, 0,
        /// 16). Any malformed field leaves argSpec null.
        /// </summary>
        private static void BuildNumericFormat(string expression, ref WriteArgumentSpecification argSpec)
        {
            string[] elements = expression.Split(',');
            argSpec = null;
            if (elements.Length != 3)
            {
                return;
            }

            uint? size = StringConversions.FromUnsignedDecimalToUInt32(elements[0]);
            if (!size.HasValue)
            {
                return;
            }

            if (elements[1] != SIGNED && elements[1] != UNSIGNED)
            {
                return;
            }

            bool hasSign = elements[1] == SIGNED;
            int? powerOfTen = StringConversions.FromSignedDecimalToInt32(elements[2]);
            if (!powerOfTen.HasValue)
            {
                return;
            }

            NumericWriteArgumentSpecification numericArgSpec = new NumericWriteArgumentSpecification();
            numericArgSpec.HasSign = hasSign;
            // The narrowing to sbyte is unchecked by default, so values outside -128..127 wrap;
            // 200 becomes -56.
            numericArgSpec.PowerOfTen = (sbyte)powerOfTen.Value;
            numericArgSpec.BinaryDataSize = new NumericDataValue(hasSign, 0, (int)size.Value).BinaryDataSize;
            argSpec = numericArgSpec;
        }

        /// <summary>
        /// "LIVE" may appear anywhere and only sets LiveTime. Every other element must equal a
        /// ParamTypeArr keyword, and its encoding is appended in input order, duplicates included.
        /// One unknown element nulls the result; "LIVE" alone gives LiveTime true with an empty
        /// pattern.
        /// </summary>
        private static void BuildTime(string expression, ref WriteArgumentSpecification argSpec)
        {
            argSpec = null;
            if (expression.Length == 0)
            {
                return;
            }

            TimeWriteArgumentSpecification timeArgSpec = new TimeWriteArgumentSpecification();
            string[] elements = expression.Split(',');
            List<TimeEncode> timeList = new List<TimeEncode>();
            bool liveTime = false;
            foreach (string element in elements)
            {
                bool found = false;

                if (element == LIVE)
                {
                    liveTime = true;
                    continue;
                }

                foreach (TimeEncodingRule write in ParamTypeArr)
                {
                    if (write.Keyword == element)
                    {
                        timeList.Add(write.Encoding);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    argSpec = null;
                    return;
                }
            }

            timeArgSpec.LiveTime = liveTime;
            timeArgSpec.EncodingPattern = timeList;
            argSpec = timeArgSpec;
        }

        /// <summary>
        /// When GetBoundCondition yields no condition the whole specification is dropped, which
        /// makes MapDataType fail and the row be reported.
        /// </summary>
        private static void BuildHighBound(string expression, ref WriteArgumentSpecification argSpec)
        {
            ECondition condition = GetBoundCondition(expression, ref argSpec);
            if (condition == null)
            {
                argSpec = null;
            }
            else
            {
                argSpec.HighBound = condition;
            }
        }

        private static void BuildLowBound(string expression, ref WriteArgumentSpecification argSpec)
        {
            ECondition condition = GetBoundCondition(expression, ref argSpec);
            if (condition == null)
            {
                argSpec = null;
            }
            else
            {
                argSpec.LowBound = condition;
            }
        }

        /// <summary>
        /// The return value of TryParseCondition is ignored and the out value is used as is. The
        /// condition is also discarded unless earlier attributes already produced a numeric
        /// specification.
        /// </summary>
        private static ECondition GetBoundCondition(string expression, ref WriteArgumentSpecification argSpec)
        {
            ECondition condition;
            RpnConditionBuilder.TryParseCondition(expression, out condition);
            if (!((argSpec != null) && (argSpec is NumericWriteArgumentSpecification)))
            {
                condition = null;
            }
            return condition;
        }
 
        /// <summary>
        /// Only whether any text follows the prefix matters; that text is not read.
        /// </summary>
        private static void BuildBoolean(string expression, ref WriteArgumentSpecification argSpec)
        {
            argSpec = null;
            if (expression.Length != 0)
            {
                argSpec = new BooleanWriteArgumentSpecification();
            }
        }

        private static void BuildStringArray(string expression, ref WriteArgumentSpecification argSpec)
        {
            throw new Exception("Not implemented");
        }
    }
}
