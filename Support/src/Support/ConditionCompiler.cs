/*
 * Compiles a condition script into an EProgram. Macros are expanded first. Then if/else and while
 * blocks are rewritten, recursively, into flat label and jump statements. The flat text is then
 * split on semicolons into ECondition objects. ExpandFlowStatements passes one label counter by
 * reference through all of its nested calls, so each flow block gets its own number. Label
 * statements yield no condition of their own and are attached to the next condition emitted. The
 * checked failures (a macro without three arguments, an unclosed delimiter, an unparsable
 * statement) leave the output program null.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;

namespace Support
{
    static class ConditionCompiler
    {
        private const char OpenParenthesis = '(';
        private const char CloseParenthesis = ')';
        private const char OpenBrace = '{';
        private const char CloseBrace = '}';
        private const string WriteKeyword = "Write(";
        private const string CloseKeyword = ")";
        private const string JumpKeyword = "JUMP(";
        private const string JumpFalseKeyword = "JUMPFALSE(";
        private const string BreakStatement = "BREAK();";
        private const string ContinueStatement = "CONTINUE();";
        private const string PowerRoutine = "LABEL(POSIPOWER);\r\nSET(RESULT)=FIX(1);\r\nLABEL(POSIPOWER_LOOP);\r\nIF(GET(EXP)=FIX(0)){JUMP(POSIPOWER_END);}\r\nSET(EXP_NEW)=GET(EXP)/FIX(2);\r\nSET(EXP_CHECK)=GET(EXP_NEW)*FIX(2);\r\nIF(GET(EXP)=GET(EXP_CHECK)){JUMP(POSIPOWER_UPDATE);}\r\nSET(RESULT)=GET(RESULT)*GET(BASE);\r\nLABEL(POSIPOWER_UPDATE);\r\nSET(EXP)=GET(EXP_NEW);\r\nSET(BASE)=GET(BASE)*GET(BASE);\r\nJUMP(POSIPOWER_LOOP);\r\nLABEL(POSIPOWER_END);\r\nRETURN(RESULT);";
        private const string ScientificNotationRoutine = "LABEL(SCIENTIFIC_NOTATION);\r\nSET(BASE)=FIX(10);\r\nIF(GET(EXP)<FIX(0)){JUMP(NEGA_EXP);}\r\nGOSUB(POSIPOWER);\r\nSET(RESULT)=GET(MANTISSA)*GET(RESULT);\r\nRETURN(RESULT);\r\nLABEL(NEGA_EXP);\r\nSET(EXP)=GET(EXP)*FIX(-1);\r\nGOSUB(POSIPOWER);\r\nSET(RESULT)=GET(MANTISSA)/GET(RESULT);\r\nRETURN(RESULT);";
        private static readonly string OpenParenthesisText;
        private static readonly string CloseParenthesisText;
        private static readonly string OpenBraceText;
        private static readonly string IfBegin;
        private static readonly string ElseBegin;
        private static readonly string WhileBegin;
        private static readonly string LabelBegin;
        private static readonly string LabelEnd;
        /// <summary>
        /// Pairs each flow keyword prefix with the function that cuts out its blocks and the
        /// function that emits the flattened code; ExpandFlowStatements tries them in array order
        /// at every position.
        /// </summary>
        private static Ixvoto.DataAcquisition.DriverGenerator.Conditions.FlowBuilderItem[] FlowItems;
        private static readonly string MacroBegin;
        static ConditionCompiler()
        {
            OpenParenthesisText = new string(new[] { '(' });
            CloseParenthesisText = new string(new[] { ')' });
            OpenBraceText = new string(new[] { '{' });
            IfBegin = Support.StringTable.ReadString(213775) + OpenParenthesisText;
            ElseBegin = Support.StringTable.ReadString(213780) + OpenBraceText;
            WhileBegin = Support.StringTable.ReadString(213789) + OpenParenthesisText;
            LabelBegin = Support.StringTable.ReadString(5603) + OpenParenthesisText;
            LabelEnd = CloseParenthesisText;
            // Must run after IfBegin and WhileBegin are assigned, because each item is built with
            // the prefix value current at that moment; built earlier, it would hold null.
            FlowItems = new Ixvoto.DataAcquisition.DriverGenerator.Conditions.FlowBuilderItem[2]
            {
              new Ixvoto.DataAcquisition.DriverGenerator.Conditions.FlowBuilderItem(IfBegin, BuildIfElseBlocks, FinalizeIf),
              new Ixvoto.DataAcquisition.DriverGenerator.Conditions.FlowBuilderItem(WhileBegin, BuildSingleBlock, FinalizeLoop)
            };
            MacroBegin = Support.StringTable.ReadString(213800) + OpenParenthesisText;
        }

        public static void CompileConditions(string source, out EProgram program)
        {
            // Stays null unless every statement parses, so callers can test for null to detect
            // failure.
            program = null;
            source = ExpandMacros(source);
            if (source == null) return;
            int labelCounter = 0;
            source = ExpandFlowStatements(source, ref labelCounter);
            if (source == null) return;
            // A semicolon and two fixed table entries are appended so the script always ends with
            // one more statement; labels still pending after the last user statement attach to
            // that condition.
            var builder = new FastStringBuilder();
            builder.Append(source);
            builder.Append(';');
            builder.Append(StringTable.ReadString(4562));
            builder.Append(StringTable.ReadString(4190));
            builder.Append(';');
            source = builder.ToString();
            // RemoveEmptyEntries drops the empty pieces left by consecutive semicolons, such as
            // those produced where a generated block ends with ';' and AppendStatement adds
            // another.
            var statements = source.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var conditions = new List<ECondition>();
            var pendingLabels = new List<string>();
            foreach (var statement in statements)
            {
                var trimmed = statement.Trim();
                // A non-null result marks a write-reference statement. It becomes two conditions,
                // a value write followed by an operator write, and only the first receives the
                // pending labels.
                var writeReference = Ixvoto.Common.StringHelper.ConditionalChop(trimmed, StringTable.ReadString(211135), StringTable.ReadString(4190));
                if (writeReference != null)
                {
                    var valueCondition = new ECondition();
                    valueCondition.Expression = new RpnItemList();
                    valueCondition.Expression.Add(new RpnValueWriteReference(writeReference));
                    AssignPendingLabels(valueCondition, pendingLabels);
                    conditions.Add(valueCondition);
                    var operatorCondition = new ECondition();
                    operatorCondition.Expression = new RpnItemList();
                    operatorCondition.Expression.Add(new RpnOperatorWriteReference(writeReference));
                    conditions.Add(operatorCondition);
                }
                else
                {
                    var label = Ixvoto.Common.StringHelper.ConditionalChop(trimmed, LabelBegin, LabelEnd);
                    if (label != null)
                    {
                        // Buffered rather than emitted, so the label names the next real condition
                        // whatever kind it turns out to be.
                        pendingLabels.Add(label);
                    }
                    else
                    {
                        ECondition condition;
                        // A failed parse leaves condition null; the method then returns and the
                        // program stays null.
                        RpnConditionBuilder.TryParseCondition(trimmed, out condition);
                        if (condition == null) return;
                        AssignPendingLabels(condition, pendingLabels);
                        conditions.Add(condition);
                    }
                }
            }
            program = new EProgram();
            program.ConditionList = conditions;
        }

        /// <summary>
        /// Moves all buffered labels onto the condition and empties the buffer, so each label is
        /// attached exactly once; with no buffered labels the condition's Labels is left untouched.
        /// </summary>
        private static void AssignPendingLabels(ECondition condition, List<string> labels)
        {
            if (labels.Count != 0)
            {
                condition.Labels = labels.ToArray();
                labels.Clear();
            }
        }

        /// <summary>
        /// Scans source one character position at a time, with head holding the text already passed
        /// and rest the text still ahead. When rest starts a flow item, head is copied out and the
        /// item's parenthesized condition is cut. Its blocks are then cut, the condition and each
        /// block are expanded recursively, and the finalizer's flat code is appended. Scanning
        /// restarts at position 0 on the remaining text. Returns null when any nested piece could
        /// not be cut.
        /// </summary>
        public static string ExpandFlowStatements(string source, ref int labelCounter)
        {
            if (source == null) return null;
            var builder = new FastStringBuilder();
            bool succeeded = true;
            int position = 0;
            string rest = null;
            string head = null;
            // Substring never returns null, so the loop ends only through the break once rest is
            // empty.
            while ((head = source.Substring(0, position)) != null &&
                  (rest = source.Substring(position, source.Length - position)) != null)
            {
                position++;
                foreach (var item in FlowItems)
                {
                    // A non-null result is taken as a match of this item's keyword at the current
                    // position, with the keyword already removed.
                    var chopped = Ixvoto.Common.StringHelper.ConditionalChop(rest, item.Begin, string.Empty);
                    if (chopped != null)
                    {
                        if (!string.IsNullOrEmpty(head))
                        {
                            builder.Append(head);
                        }
                        labelCounter++;
                        // The number is copied before the recursive calls below increase the
                        // shared counter. For example, an outer if numbered 1 whose block holds a
                        // while numbered 2 still emits its own labels with 1.
                        var blockLabel = labelCounter;
                        // The keyword already consumed the opening parenthesis, so SplitEnclosed
                        // reads up to the matching close; it yields null when none is found, and
                        // the recursive call below then returns null.
                        var condition = SplitEnclosed(chopped, out rest, OpenParenthesis, CloseParenthesis);
                        condition = ExpandFlowStatements(condition, ref labelCounter);
                        if (condition == null) return null;
                        var blocks = item.BlocksBuilder.Invoke(rest, out rest);
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            blocks[i] = ExpandFlowStatements(blocks[i], ref labelCounter);
                            if (blocks[i] == null) return null;
                        }
                        var code = item.Finalizer.Invoke(condition, blocks, ref blockLabel);
                        builder.Append(code);
                        // The emitted code replaces everything scanned so far, so the scan
                        // continues only over the text after the block.
                        source = rest;
                        position = 0;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(rest)) break;
            }
            if (!string.IsNullOrEmpty(source))
            {
                builder.Append(source);
            }
            if (succeeded) return builder.ToString();
            return null;
        }

        /// <summary>
        /// Collects characters until the first close that is not matched by an open, then puts the
        /// rest after it into rest, dropping that close. The opening delimiter must already be
        /// consumed. For example, "a(b)c)d" with parentheses gives depth 1, 0, then -1 at the
        /// second ')', so it returns "a(b)c" with rest "d". Without an unmatched close it returns
        /// null.
        /// </summary>
        private static string SplitEnclosed(string text, out string rest, char open, char close)
        {
            int depth = 0;
            bool closed = false;
            var characters = text.ToCharArray();
            var enclosed = new List<char>();
            var remainder = new List<char>();
            foreach (var x in characters)
            {
                if (!closed)
                {
                    if (x == open)
                    {
                        depth++;
                    }
                    else if (x == close)
                    {
                        depth--;
                        if (depth < 0)
                        {
                            closed = true;
                            continue;
                        }
                    }
                    enclosed.Add(x);
                }
                else remainder.Add(x);
            }
            rest = new string(remainder.ToArray());
            if (closed) return new string(enclosed.ToArray());
            return null;
        }

        private static string SplitEnclosed(string text, out string rest)
        {
            return SplitEnclosed(text, out rest, OpenBrace, CloseBrace);
        }

        private static string[] BuildSingleBlock(string text, out string rest)
        {
            // Strips the leading brace first, because SplitEnclosed expects to start inside the
            // block.
            text = Ixvoto.Common.StringHelper.ConditionalChop(text, OpenBraceText, string.Empty);
            var block = SplitEnclosed(text, out rest);
            return new[] { block };
        }

        private static string[] BuildIfElseBlocks(string text, out string rest)
        {
            var blocks = BuildSingleBlock(text, out rest);
            // ElseBegin already includes the opening brace, so the else block is split directly
            // without calling BuildSingleBlock again.
            var x = Ixvoto.Common.StringHelper.ConditionalChop(rest, ElseBegin, string.Empty);
            if (x != null)
            {
                var elseBlock = SplitEnclosed(x, out rest);
                blocks = new[] { blocks[0], elseBlock };
            }
            return blocks;
        }

        /// <summary>
        /// Emits a start label and the condition statement. With one block, it then emits a call
        /// from table entry 4541 aimed at the end label, the block, and the end label. With two
        /// blocks, that call aims at the else label, and the first block is followed by a call from
        /// entry 4517 to the end label, then the else label, the second block and the end label.
        /// Each label name is a table prefix followed by the block number, so number 3 gives prefix
        /// plus "3".
        /// </summary>
        private static string FinalizeIf(string condition, string[] blocks, ref int labelCounter)
        {
            var builder = new FastStringBuilder();
            var startLabel = string.Concat(Support.StringTable.ReadString(211148), labelCounter);
            var endLabel = string.Concat(Support.StringTable.ReadString(211161), labelCounter);
            var elseLabel = string.Concat(Support.StringTable.ReadString(211170), labelCounter);
            AppendCall(builder, LabelBegin, startLabel);
            AppendStatement(builder, condition);
            if (blocks.Length == 1)
            {
                AppendCall(builder, StringTable.ReadString(4541), endLabel);
                AppendStatement(builder, blocks[0]);
                AppendCall(builder, LabelBegin, endLabel);
            }
            else
            {
                AppendCall(builder, StringTable.ReadString(4541), elseLabel);
                AppendStatement(builder, blocks[0]);
                AppendCall(builder, StringTable.ReadString(4517), endLabel);
                AppendCall(builder, LabelBegin, elseLabel);
                AppendStatement(builder, blocks[1]);
                AppendCall(builder, LabelBegin, endLabel);
            }
            return builder.ToString();
        }

        private static string FinalizeLoop(string condition, string[] blocks, ref int labelCounter)
        {
            var builder = new FastStringBuilder();
            var startLabel = string.Concat(Support.StringTable.ReadString(211148), labelCounter);
            var endLabel = string.Concat(Support.StringTable.ReadString(211161), labelCounter);
            AppendCall(builder, LabelBegin, startLabel);
            AppendStatement(builder, condition);
            AppendCall(builder, StringTable.ReadString(4541), endLabel);
            var jumpToEnd = new FastStringBuilder();
            AppendCall(jumpToEnd, StringTable.ReadString(4517), endLabel);
            var jumpToStart = new FastStringBuilder();
            AppendCall(jumpToStart, StringTable.ReadString(4517), startLabel);
            // Two table texts inside the loop body are rewritten into calls aimed at this loop's
            // end and start labels. A nested loop has already been expanded by this point, so its
            // own occurrences are replaced with its labels and are gone before this replacement
            // runs.
            blocks[0] = blocks[0].Replace(StringTable.ReadString(211181), jumpToEnd.ToString());
            blocks[0] = blocks[0].Replace(StringTable.ReadString(211198), jumpToStart.ToString());
            AppendStatement(builder, blocks[0]);
            // Closes the loop by sending control back to the start label, where the condition is
            // evaluated again.
            AppendCall(builder, StringTable.ReadString(4517), startLabel);
            AppendCall(builder, LabelBegin, endLabel);
            return builder.ToString();
        }

        /// <summary>
        /// The call text is expected to end with its opening parenthesis, as LabelBegin does, so
        /// this yields call text, argument, ")" and ";".
        /// </summary>
        private static void AppendCall(FastStringBuilder builder, string call, string argument)
        {
            builder.Append(call);
            builder.Append(argument);
            builder.Append(CloseParenthesis);
            builder.Append(';');
        }

        private static void AppendStatement(FastStringBuilder builder, string statement)
        {
            builder.Append(statement);
            builder.Append(';');
        }

        /// <summary>
        /// Rewrites every macro into fixed statements from the string table combined with its three
        /// arguments, and appends a fixed block of table text once at the end. A source without the
        /// macro prefix comes back unchanged. A macro whose argument count is not exactly three
        /// makes the whole result null.
        /// </summary>
        private static string ExpandMacros(string source)
        {
            if (!source.Contains(MacroBegin))
            {
                return source;
            }
            var parts = source.Split(new[] { MacroBegin }, StringSplitOptions.None);
            // When source opens with the prefix, parts[0] is empty, so this expression is false in
            // either case and the first part is always copied as the text before the first macro.
            var firstHandled = source.StartsWith(MacroBegin) & !string.IsNullOrEmpty(parts[0]);
            var builder = new FastStringBuilder();
            foreach (var part in parts)
            {
                if (!firstHandled)
                {
                    builder.Append(part);
                    firstHandled = true;
                    continue;
                }
                string remainder;
                // Splits the macro's argument list and returns, in remainder, the script text that
                // follows it, which is appended after the expansion.
                var arguments = RpnConditionBuilder.SplitArguments(part, out remainder);
                if (arguments.Count != 3)
                {
                    return null;
                }
                builder.Append(arguments[1]);
                builder.Append(';');
                builder.Append(Support.StringTable.ReadString(211221));
                builder.Append(arguments[0]);
                builder.Append(';');
                builder.Append(Support.StringTable.ReadString(211286));
                builder.Append(Support.StringTable.ReadString(211347));
                builder.Append(Support.StringTable.ReadString(211406));
                builder.Append(Support.StringTable.ReadString(211471));
                builder.Append(Support.StringTable.ReadString(211522));
                builder.Append(Support.StringTable.ReadString(211583));
                builder.Append(Support.StringTable.ReadString(211678));
                builder.Append(Support.StringTable.ReadString(211805));
                builder.Append(Support.StringTable.ReadString(211930));
                builder.Append(Support.StringTable.ReadString(212011));
                builder.Append(arguments[2]);
                builder.Append(';');
                builder.Append(Support.StringTable.ReadString(212076));
                builder.Append(Support.StringTable.ReadString(212127));
                builder.Append(Support.StringTable.ReadString(212182));
                builder.Append(remainder);
            }
            // These trailing entries are appended once, after all parts, and only when at least
            // one macro was present.
            builder.Append(Support.StringTable.ReadString(212301));
            builder.Append(Support.StringTable.ReadString(212344));
            builder.Append(Support.StringTable.ReadString(212912));
            builder.Append(Support.StringTable.ReadString(213730));
            return builder.ToString();
        }
    }
}
