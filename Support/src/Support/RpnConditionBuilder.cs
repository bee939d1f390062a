using System;
using System.Collections.Generic;
using StringConversions = Ixvoto.Common.StringConversions;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Conditions;

namespace Support
{
    internal static class RpnConditionBuilder
    {
        private const string ParsingErrorTitle = "***PARSING ERROR***";
        private const string ParsingErrorMessage = "An error occurred while parsing";
        private const string BuildingRpnTitle = "*** BUILDING RPN***";
        private const string AddingItemFormat = "Adding {0}";

        /// <summary>
        /// Lookup walks this table in order and takes the first entry whose start text begins the
        /// input, so a start text that is a prefix of another must be listed after the longer one.
        /// The handler in each entry parses what follows the start text. The three entries that
        /// share one type with the handler ParseSetOperation are told apart inside that handler by
        /// their start text.
        /// </summary>
        private static readonly RpnBuilderItem[] ListOfConditionSymbols = new RpnBuilderItem[]
        {
            new RpnBuilderItem(typeof(RpnOperatorSelfReference),StringTable.ReadString(4179),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorClientReference),StringTable.ReadString(4193),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseValueArgument),
            new RpnBuilderItem(typeof(RpnOperatorParameterReference),StringTable.ReadString(4208),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseValueArgument),
            new RpnBuilderItem(typeof(RpnOperatorAccessCoordinatesModifier),StringTable.ReadString(3961),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseSetOperation),
            new RpnBuilderItem(typeof(RpnOperatorAccessCoordinatesModifier),StringTable.ReadString(3952),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseSetOperation),
            new RpnBuilderItem(typeof(RpnOperatorAccessCoordinatesModifier),StringTable.ReadString(3974),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseSetOperation),
            new RpnBuilderItem(typeof(RpnOperatorAccessCoordinatesModifier),StringTable.ReadString(3983),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseSetOperation),
            new RpnBuilderItem(typeof(RpnOperatorLookUp),StringTable.ReadString(4223),StringTable.ReadString(4190),0,1,RpnConditionBuilder.ParseExpressionInTokens),
            new RpnBuilderItem(typeof(RpnOperatorLookUp),StringTable.ReadString(4232),StringTable.ReadString(4190),0,1,RpnConditionBuilder.ParseExpressionInTokens),
            new RpnBuilderItem(typeof(RpnOperatorEWCM900Table),StringTable.ReadString(4247),StringTable.ReadString(4190),0,1,RpnConditionBuilder.ParseExpressionInTokens),
            new RpnBuilderItem(typeof(RpnVariableBufferGet),StringTable.ReadString(4264),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<RpnVariable>),
            new RpnBuilderItem(typeof(RpnOperatorCreateValue),StringTable.ReadString(4279),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseCreateValueType),
            new RpnBuilderItem(typeof(RpnVariableGet),StringTable.ReadString(4304),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<RpnVariable>),
            new RpnBuilderItem(typeof(RpnVariableExists),StringTable.ReadString(4313),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<RpnVariableExists>),
            new RpnBuilderItem(typeof(RpnVariableRemove),StringTable.ReadString(4328),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<RpnVariableRemove>),
            new RpnBuilderItem(typeof(RpnVariableSet),StringTable.ReadString(4343),StringTable.ReadString(4352),1000,1,RpnConditionBuilder.ParseVariableType<RpnVariable>),
            new RpnBuilderItem(null,StringTable.ReadString(4357),StringTable.ReadString(4190),0,1,RpnConditionBuilder.ParseUnary),
            new RpnBuilderItem(null,StringTable.ReadString(4366),StringTable.ReadString(4190),0,1,RpnConditionBuilder.ParseUnary),
            new RpnBuilderItem(typeof(RpnOperatorFormat),StringTable.ReadString(4379),StringTable.ReadString(4190),0,1,RpnConditionBuilder.ParseExpressionInTokens),
            new RpnBuilderItem(typeof(RpnOperatorPhysicalAccessCoordinates),StringTable.ReadString(4390),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseAccessCoordinatesType),
            new RpnBuilderItem(typeof(RpnOperatorModbusH03AccessCoordinates),StringTable.ReadString(4395),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseAccessCoordinatesType),
            new RpnBuilderItem(typeof(RpnOperatorLogicalAccessCoordinates),StringTable.ReadString(4400),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseAccessCoordinatesType),
            new RpnBuilderItem(typeof(RpnOperatorDRVOSAccessCoordinates),StringTable.ReadString(4405),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseAccessCoordinatesType),
            new RpnBuilderItem(typeof(RpnOperatorRecordAccessCoordinates),StringTable.ReadString(4410),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseAccessCoordinatesType),
            new RpnBuilderItem(typeof(RpnOperatorRawReadAccessCoordinates),StringTable.ReadString(4415),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseAccessCoordinatesType),
            new RpnBuilderItem(typeof(RpnOperatorRawWriteAccessCoordinates),StringTable.ReadString(4422),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseAccessCoordinatesType),
            
            new RpnBuilderItem(typeof(RpnOperatorModel),StringTable.ReadString(4429),"",0,0,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorFirmwarePolicarbonate),StringTable.ReadString(4440),"",0,0,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorFirmwareRevision),StringTable.ReadString(4455),"",0,0,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorFirmwareVersion),StringTable.ReadString(4468),"",0,0,RpnConditionBuilder.ParseExpression),

            new RpnBuilderItem(typeof(RpnOperatorNot),StringTable.ReadString(4481),"",10,1,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorNegate),StringTable.ReadString(4484),"",10,1,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorOr),StringTable.ReadString(2542),"",20,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorAnd),StringTable.ReadString(4487),"",20,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorXor),StringTable.ReadString(4490),"",20,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorAddition),StringTable.ReadString(4493),"",25,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorSubtraction),StringTable.ReadString(4496),"",25,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorMultiplication),StringTable.ReadString(4499),"",25,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorDivision),StringTable.ReadString(4502),"",25,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorEquals),StringTable.ReadString(4505),"",30,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorGreaterThan),StringTable.ReadString(4508),"",30,2,RpnConditionBuilder.ParseExpression),
            new RpnBuilderItem(typeof(RpnOperatorLessThan),StringTable.ReadString(4511),"",30,2,RpnConditionBuilder.ParseExpression),

            new RpnBuilderItem(null,StringTable.ReadString(4514),StringTable.ReadString(4190),0,1,RpnConditionBuilder.ParseExpression),
            

            new RpnBuilderItem(typeof(FlowJump),StringTable.ReadString(4517),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<FlowItem>),
            new RpnBuilderItem(typeof(FlowGoSub),StringTable.ReadString(4528),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<FlowItem>),
            new RpnBuilderItem(typeof(FlowJumpFalse),StringTable.ReadString(4541),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<FlowItem>),
            new RpnBuilderItem(typeof(FlowReturn),StringTable.ReadString(4562),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<FlowItem>),
            new RpnBuilderItem(typeof(FlowTerminate),StringTable.ReadString(4577),StringTable.ReadString(4190),0,0,RpnConditionBuilder.ParseVariableType<FlowItem>)            
        };

        /// <summary>
        /// All reserved word in expression language.
        /// </summary>
        public static RpnBuilderItem[] RpnBuilderItems
        {
            get { return ListOfConditionSymbols; }
        }
        /// <summary>
        /// parse expression.
        /// </summary>
        /// <param name="pExpression">expression in text format.</param> 
        /// <param name="rRpnTree">result root node, null if failes</param>
        /// <returns>TRUE if every thing is ok</returns>
        public static bool TryParseCondition(string pExpression, out ECondition rRpnTree)
        {
            // The output stays null only when validation fails. After validation it holds a
            // condition even if BuildExpression returns false.
            rRpnTree = null;
            pExpression = PreProccess(pExpression);
            
            RpnBuilderTreeRootNode root = new RpnBuilderTreeRootNode();

            string r = ParseExpression(pExpression, null, root);
            // Success is decided by validating the tree. Syntax errors show up in the tree as
            // error nodes inserted during parsing.
            if (root.Validate() == false)
            {
                EngineLog.AddMessage(EngineLogClass.Failure, StringTable.ReadString(3756), StringTable.ReadString(3795));
                return false;
            }
            else
            {
                EngineLog.AddMessage(EngineLogClass.Success, StringTable.ReadString(3858));
                rRpnTree = new ECondition();
                return root.BuildExpression(rRpnTree);
            }
        }
        /// <summary>
        /// Remove all unwanted text from an expression.
        /// </summary>
        /// <param name="pExpression">original expression</param>
        /// <returns>clean expression</returns>
        static string PreProccess(string pExpression)
        {
            // The removal runs before the replacement, so the replacement only sees text left
            // after the removal.
            pExpression = pExpression.Replace(StringTable.ReadString(3897), "");
            pExpression = pExpression.Replace(StringTable.ReadString(3900), StringTable.ReadString(3911));
            return pExpression;
        }
        /// <summary>
        /// return an expression symbol from an expression (if any)
        /// </summary>
        /// <param name="pExpression">expression to search from its start</param>
        /// <returns>matching symbol, null if none</returns>
        static RpnBuilderItem FindExpressionSymbol(string pExpression)
        {
            // The first match in table order wins. Empty input matches only an entry whose start
            // text is empty.
            for (int i = 0; i < ListOfConditionSymbols.Length; i++)
            {
                if (pExpression.StartsWith(ListOfConditionSymbols[i].StartSymbol) == true)
                    return ListOfConditionSymbols[i];
            }
            return null;
        }
        /// <summary>
        /// Called recursively. Build a part of an expression in the tree.
        /// </summary>
        /// <param name="pExpression">Sub expression build by segment</param>
        /// <param name="pStartSymbol">Use if we need to end a sub expression \n most of the time code will "detect" the end</param>
        /// <param name="pTreeRootNode">Root node for current building filled with child</param>
        /// <returns>Remaining text</returns>
        static string ParseExpression(string pExpression, RpnBuilderItem pStartSymbol, RpnBuilderTreeNode pTreeRootNode)
        {
            string raw = pExpression;

            string work = "";
            string text = "";
            bool abort = false;

            // current position in expression
            int position = 0;
            // Scans one character at a time. Whenever a symbol starts at the current position, the
            // text before it becomes a value node and the scan restarts from the text after the
            // symbol. The loop runs while position equals raw.Length, so the text at the very end
            // is still tested.
            do
            {
                // get the rest of the expression
                text = raw.Remove(0, position);

                // remove text without symbols
                work = raw.Remove(position, raw.Length - position);

                // test to see if a symbol is in the text
                RpnBuilderItem symbol = FindExpressionSymbol(text);

                // found a symbol
                if (symbol != null)
                {
                    // create a branch in tree with data
                    AddRawDataNode(work, pTreeRootNode);

                    // create a branch for the symbol
                    RpnBuilderTreeNode newNode = CreateDescriptor(symbol, pTreeRootNode);

                    // remove the start token from the expression
                    raw = text.Remove(0, symbol.StartSymbol.Length);

                    if (symbol.IsSubExpression == true)
                    {
                        int oldPriority = newNode.Priority;
                        // While the handler fills this node, the highest priority keeps it as the
                        // parent of everything parsed inside it. The old value is put back
                        // afterwards so the node is ordered among its siblings by its own
                        // priority.
                        newNode.Priority = int.MaxValue;    // force to become the parent node
                        raw = symbol.Function(raw, symbol, newNode);
                        newNode.Priority = oldPriority;

                        // The handler must leave the text starting with this symbol's end text. A
                        // null or empty result also fails here, so any handler failure ends up as
                        // one syntax error node, and the empty return stops every caller above.
                        if (TestForMatchingEndSymbol(raw, symbol) == false)
                        {
                            pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
                            return string.Empty;
                        }
                        else
                        {
                            raw = EatEndSymbol(raw, symbol);
                        }
                    }

                    // current position in expression
                    position = 0;
                }
                else
                {
                    // found perhaps an end token
                    if (TestForMatchingEndSymbol(text, pStartSymbol) == true)
                    {
                        // The end text is left at the start of the returned text. The caller
                        // checks it and removes it with EatEndSymbol.
                        abort = true;
                        break;
                    }
                    // must continue parsing
                    position++;
                }
            }
            while (position <= raw.Length);

            // true means we exited because of the break
            // false means we exited because of the while condition
            if (pStartSymbol != null && abort == false)
            {
                // parsing error => it could be a sub expresion that has not been closed
                //                  or a bad symbol
                pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
                raw = string.Empty; // ZERO TO THIS RAW CONTAINER MEANS TOTAL FAILURE
            }
            else
            {
                // root node
                AddRawDataNode(work, pTreeRootNode);
                // At top level pStartSymbol is null, so no end text ever matches. The whole input
                // is consumed, and only the trailing text before the end goes into the last value
                // node.
                raw = text;
            }
            return raw;
        }
        /// <summary>
        /// To build sub expression if any inside function (arguments)
        /// </summary>
        /// <param name="pExpression">where to find sub expression in a function argument</param>
        /// <param name="pThisSymbol">for EndTest</param>
        /// <param name="pNewNode">for ParseExpression</param>
        /// <returns>remaining text</returns>
        static string ParseExpressionInTokens(string pExpression, RpnBuilderItem pThisSymbol, RpnBuilderTreeNode pNewNode)
        {
            string raw = pExpression;

            // Splitting is only used to find the first argument. The input must contain at least
            // one '}', or null is returned and the caller reports a syntax error.
            string[] args = pExpression.Split('}');

            if (args.Length < 2)
                return null;

            //  first argument is the  expression
            string work = args[0] + StringTable.ReadString(3946);

            RpnOperator op = pThisSymbol.GetRpnItem() as RpnOperator;
            // A null op makes the whole test false, so an entry whose item is not an RpnOperator
            // is rejected here as well.
            if ((op != null && op.ConfigureFromString(work)) == false)
                return null;

            // The length removed includes the appended text, so the appended text counts as
            // consumed even though only args[0] came from the input.
            raw = raw.Remove(0, work.Length);

            // must meet end symbol
            if (raw.StartsWith(StringTable.ReadString(3949)) == false)
                return null;

            // Drops exactly one character, which assumes the text checked just above is one
            // character long.
            raw = raw.Remove(0, 1);

            raw = ParseExpression(raw, pThisSymbol, pNewNode);
            // Set after parsing the body, so the configured operator is the node's item whatever
            // the body parse put there.
            pNewNode.RpnItem = op;
            return raw;
        }
        
        static string ParseSetOperation(string pExpression, RpnBuilderItem pThisSymbol, RpnBuilderTreeNode pTreeRootNode)
        {
            // Exactly one of these four flags can be true for a table entry. Any other start text
            // means the table and this method disagree, which is treated as a hard error rather
            // than a syntax error.
            bool isSigned = pThisSymbol.StartSymbol == StringTable.ReadString(3952);
            bool isUnsigned = pThisSymbol.StartSymbol == StringTable.ReadString(3961);
            bool isLittleEndian = pThisSymbol.StartSymbol == StringTable.ReadString(3974);
            bool isWriteOperation = pThisSymbol.StartSymbol == StringTable.ReadString(3983);

            if (isSigned == false && isUnsigned == false && isLittleEndian == false && isWriteOperation == false)
                throw new Exception(StringTable.ReadString(3994));

            RpnBuilderItem operand = FindExpressionSymbol(pExpression);

            // expecting something
            if (operand == null)
            {
                pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
                return "";
            }
            // The modifier must be followed directly by another symbol. Text between them is not
            // skipped.
            string text = pExpression.Remove(0, operand.StartSymbol.Length);

            RpnItem opb = operand.GetRpnItem();

            // This node is not inserted into the tree. It only collects the operand's item, which
            // is then moved onto the modifier's own node.
            RpnBuilderTreeNode newNode = new RpnBuilderTreeNode(operand);
            if (!(opb is RpnOperatorAccessCoordinates))
            {
                pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
                return "";
            }
            else
            {
                text = operand.Function(text, operand, newNode);
            }
                

            if (TestForMatchingEndSymbol(text, operand) == false)
            {
                pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
                return "";
            }
            text = EatEndSymbol(text, operand);

            RpnOperatorAccessCoordinates accessOperator = newNode.RpnItem as RpnOperatorAccessCoordinates;
            if (accessOperator == null)
            {
                pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
                return "";
            }

            // A cross reference gets fresh coordinates here so that the flags set below have an
            // object to write to.
            if (accessOperator is RpnOperatorAccessCoordinatesCrossReference)
            {
                accessOperator.AccessCoordinates = new AccessCoordinates();
            }

            if (isSigned == true)
                accessOperator.AccessCoordinates.IsSigned = true;

            // Signed and unsigned come from different start texts, so at most one of the two
            // assignments runs.
            if (isUnsigned == true)
                accessOperator.AccessCoordinates.IsSigned = false;

            if (isLittleEndian == true)
                accessOperator.AccessCoordinates.IsLittleEndian = true;

            if (isWriteOperation == true)
                accessOperator.IsWriteOperation = true;
            
            // The modifier node takes the inner operand's item, so the modifier itself leaves no
            // item of its own in the tree.
            pTreeRootNode.RpnItem = accessOperator;

            return text;
        }
        /// <summary>
        /// Parse the arguments of an access coordinates operator.
        /// </summary>
        /// <param name="pExpression">expression starting with the arguments</param>
        /// <param name="pThisSymbol">symbol of the operator</param>
        /// <param name="pTreeRootNode">node receiving the operator</param>
        /// <returns>remaining text</returns>
        static string ParseAccessCoordinatesType(string pExpression, RpnBuilderItem pThisSymbol, RpnBuilderTreeNode pTreeRootNode)
        {
            // The returned argument text is removed from the front of the input by length, so it
            // must match the consumed prefix exactly.
            string arguments = StringConversions.GetSubExpression(pExpression, '(', ')', true);
            RpnItem item = pThisSymbol.GetRpnItem();
            if (item.ConfigureFromString(arguments) == false)
            {
                pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
                return "";
            }
            pTreeRootNode.RpnItem = item;
            return pExpression.Remove(0, arguments.Length);
        }
        /// <summary>
        /// Parse the arguments of an item that must be of the given type.
        /// </summary>
        /// <typeparam name="T">expected item type</typeparam>
        /// <param name="pExpression">expression starting with the arguments</param>
        /// <param name="pThisSymbol">symbol of the item</param>
        /// <param name="pTreeRootNode">node receiving the item</param>
        /// <returns>remaining text</returns>
        static string ParseVariableType<T>(string pExpression, RpnBuilderItem pThisSymbol, RpnBuilderTreeNode pTreeRootNode) where T : RpnItem
        {
            string arguments = StringConversions.GetSubExpression(pExpression, '(', ')', true);
            RpnItem item = pThisSymbol.GetRpnItem();
            if (item is T && item.ConfigureFromString(arguments))
            {
                pTreeRootNode.RpnItem = item;
                // With no arguments nothing is consumed, and the input is returned as it is.
                if (string.IsNullOrEmpty(arguments) == false)
                    return pExpression.Remove(0, arguments.Length);
                return pExpression;
            }
            pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
            return "";
        }
        /// <summary>
        /// Parse the access coordinates given as arguments of a create value operator.
        /// </summary>
        /// <param name="pExpression">expression starting with the arguments</param>
        /// <param name="pThisSymbol">symbol of the operator</param>
        /// <param name="pTreeRootNode">node receiving the operator</param>
        /// <returns>remaining text</returns>
        static string ParseCreateValueType(string pExpression, RpnBuilderItem pThisSymbol, RpnBuilderTreeNode pTreeRootNode)
        {
            string expression;
            // Each argument is parsed as a full condition of its own, recursively and with its own
            // log messages. It must reduce to exactly one access coordinates item. Any failure
            // returns an empty string, which the caller turns into a syntax error.
            List<string> args = SplitArguments(pExpression, out expression);

            RpnOperatorCreateValue create = pThisSymbol.GetRpnItem() as RpnOperatorCreateValue;

            // The list is replaced on every call, so the item from the table entry only ever holds
            // the arguments of the latest parse.
            create.ListOfAccessCoordinates = new List<RpnOperatorAccessCoordinates>();

            foreach (string a in args)
            {
                ECondition cond;
                if (TryParseCondition(a, out cond) == false)
                    return string.Empty;

                if (cond.Expression.Count != 1)
                    return string.Empty;

                RpnOperatorAccessCoordinates c = cond.Expression[0] as RpnOperatorAccessCoordinates;
                if (c == null)
                    return string.Empty;

                create.ListOfAccessCoordinates.Add(c);
            }

            pTreeRootNode.RpnItem = create;
            // The rest from SplitArguments starts at the unmatched ')'. It is handed back so the
            // caller can test for this symbol's end text.
            return expression;
        }
        /// <summary>
        /// Parse the argument of a unary item as raw data.
        /// </summary>
        /// <param name="pExpression">expression starting with the argument</param>
        /// <param name="pThisSymbol">symbol of the item</param>
        /// <param name="pTreeRootNode">node receiving the data</param>
        /// <returns>remaining text</returns>
        static string ParseUnary(string pExpression, RpnBuilderItem pThisSymbol, RpnBuilderTreeNode pTreeRootNode)
        {
            string argument = StringConversions.GetSubExpression(pExpression, '(', ')', true);
            // A unary entry has no item type, so its argument only becomes a value node under the
            // entry's node.
            AddRawDataNode(argument, pTreeRootNode);
            return pExpression.Remove(0, argument.Length);
        }
        /// <summary>
        /// Parse the argument of a cross reference operator.
        /// </summary>
        /// <param name="pExpression">expression starting with the argument</param>
        /// <param name="pThisSymbol">symbol of the operator</param>
        /// <param name="pTreeRootNode">node receiving the operator</param>
        /// <returns>remaining text</returns>
        static string ParseValueArgument(string pExpression, RpnBuilderItem pThisSymbol, RpnBuilderTreeNode pTreeRootNode)
        {
            string argument = StringConversions.GetSubExpression(pExpression, '(', ')', true);
            RpnItem item = pThisSymbol.GetRpnItem();
            // Only a cross reference item is accepted. Any other type from the table entry is
            // reported as a syntax error.
            if (item is RpnOperatorAccessCoordinatesCrossReference && item.ConfigureFromString(argument))
            {
                pTreeRootNode.RpnItem = item;
                return pExpression.Remove(0, argument.Length);
            }
            pTreeRootNode.InsertNode(new RpnBuilderTreeNodeSyntaxErrorDetected(0));
            return "";
        }
        /// <summary>
        /// Test if the text starts with the end symbol of a symbol.
        /// </summary>
        /// <param name="pExpression">text to test</param>
        /// <param name="pSymbol">symbol with the end symbol</param>
        /// <returns>TRUE if the end symbol is found</returns>
        static bool TestForMatchingEndSymbol(string pExpression, RpnBuilderItem pSymbol)
        {
            // Null text, a null symbol or a null end text all count as no match. This is why top
            // level parsing, which passes no symbol, never stops early.
            if (pExpression == null || pSymbol == null || pSymbol.EndSymbol == null)
                return false;
            return pExpression.StartsWith(pSymbol.EndSymbol);
        }
        /// <summary>
        /// Remove the end symbol of a symbol from the start of the text.
        /// </summary>
        /// <param name="pExpression">text starting with the end symbol</param>
        /// <param name="pSymbol">symbol with the end symbol</param>
        /// <returns>remaining text</returns>
        static string EatEndSymbol(string pExpression, RpnBuilderItem pSymbol)
        {
            // Precondition: TestForMatchingEndSymbol returned true for the same text and symbol.
            return pExpression.Remove(0, pSymbol.EndSymbol.Length);
        }
        /// <summary>
        /// Create a node for a symbol and add it to the tree.
        /// </summary>
        /// <param name="pSymbol">symbol of the node</param>
        /// <param name="pTreeRootNode">parent node</param>
        /// <returns>the new node</returns>
        static RpnBuilderTreeNode CreateDescriptor(RpnBuilderItem pSymbol, RpnBuilderTreeNode pTreeRootNode)
        {
            RpnBuilderTreeNode node = new RpnBuilderTreeNode(pSymbol);
            node.Descriptor = pSymbol.StartSymbol;
            EngineLog.AddMessage(EngineLogClass.Success, string.Format(StringTable.ReadString(4158), node.Descriptor));
            pTreeRootNode.InsertNode(node);
            return node;
        }
        /// <summary>
        /// Create a node holding raw data and add it to the tree (nothing for empty data).
        /// </summary>
        /// <param name="pExpression">raw data</param>
        /// <param name="pTreeRootNode">parent node</param>
        static void AddRawDataNode(string pExpression, RpnBuilderTreeNode pTreeRootNode)
        {
            // Adjacent symbols leave an empty gap between them, and no node is made for it.
            if (string.IsNullOrEmpty(pExpression))
                return;

            RpnBuilderTreeNode node = new RpnBuilderTreeNode(null);
            // The item is null when the text is not a value. The node is still inserted with its
            // text as descriptor.
            node.RpnItem = CreateValueItem(pExpression);
            node.Descriptor = pExpression;
            EngineLog.AddMessage(EngineLogClass.Success, string.Format(StringTable.ReadString(4158), node.Descriptor));
            pTreeRootNode.InsertNode(node);
        }
        /// <summary>
        /// Create a value from text.
        /// </summary>
        /// <param name="pExpression">text of the value</param>
        /// <returns>the value, null if the text is not a value</returns>
        static RpnValue CreateValueItem(string pExpression)
        {
            RpnValue item = new RpnValue();
            if (item.ConfigureFromString(pExpression))
                return item;
            return null;
        }

        /// <summary>
        /// Get all argument of an operator (example len(variable, value, etc)). 
        /// </summary>
        /// <param name="pExpression">Original feed expression</param>
        /// <param name="rest">the rest of the expression if any (')' and ';').</param>
        /// <returns>List of parameters</returns>
        public static List<string> SplitArguments(string pExpression, out string rest)
        {
            // Example: "a,f(b,c),d) x" gives the list "a", "f(b,c)", "d" and rest ") x". With
            // "a,b" there is no unmatched ')', so the list is only "a" and "b" stays in rest.
            List<string> list = new List<string>();
            int level = 0;
            bool parse = true;

            char[] all = pExpression.ToCharArray();

            List<char> text = new List<char>();
            foreach (char c in all)
            {
                if (parse == true)
                {
                    bool insert = false;
                    // increase parenthese level
                    if (c == '(')
                    {
                        level++;
                    }
                    // decrease parenthese level
                    else if (c == ')')
                    {
                        level--;

                        // A ')' that was never opened ends the argument list. Commas inside nested
                        // parentheses do not split arguments.
                        if (level < 0)
                        {
                            insert = true;
                            parse = false;
                        }
                    }
                    // find argument divider
                    else if (c == ',')
                    {
                        // group all text between 2 commas to add to the arg list
                        if (level == 0)
                        {
                            // Commas at level 0 are dropped, and spaces around arguments are kept.
                            insert = true;
                        }
                    }

                    if (insert == true)
                    {
                        list.Add(new string(text.ToArray()));
                        text.Clear();
                        // Only a comma skips adding the character. The closing ')' is added, so
                        // rest starts with it and everything after it is copied unparsed.
                        if (parse == true)
                            continue;
                    }
                }
                text.Add(c);
            }
            rest = new string(text.ToArray());
            return list;
        }
    }
}
