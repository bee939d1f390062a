/*
 * Exercises the driver generator on a small workbook stored next to this source file. It covers
 * the compile entry point, reading sheets through ExcelRW, the RPN condition tree and the
 * dictionary key check. The RPN tests build tree nodes the way the condition builder does,
 * validate them, flatten them into an ECondition and, for a good condition, solve it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Ixvoto.DataAcquisition.DriverGenerator;
using Ixvoto.DataAcquisition.DriverGenerator.Conditions;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Xunit;

namespace Ixvoto.Tests.DriverGenerator
{
    /// <summary>
    /// The driver generator's start (017 Support.exe), its workbook reading, its RPN condition tree and the
    /// dictionary key syntax check, on the small workbook in this folder.
    /// </summary>
    public class DriverGeneratorTests
    {
        /// <summary>
        /// CallerFilePath is filled in by the compiler with the calling source file's path. Data
        /// files are therefore found beside this test's source, not in the output folder.
        /// </summary>
        private static string DataFile(string name, [CallerFilePath] string source = null)
        {
            return Path.Combine(Path.GetDirectoryName(source), name);
        }

        [Fact]
        public void Start_StopsAtTheEncryptedStringTable_BeforeAnyCompilationResult()
        {
            // What Support.exe --compileOldDbi <workbook> --specifyOutput <options> runs. The generator's
            // sheet names, extensions and output names are in an embedded encrypted resource that the
            // sources don't hold: the start stops at its first lookup, with the type initializer error
            // that Support.exe shows instead of writing compilationResult.txt.
            string options = File.ReadAllText(DataFile("CompilerOptions.xml"));

            TypeInitializationException e = Assert.Throws<TypeInitializationException>(
                () => DllExport.StartCompilation(DataFile("DriverWorkbook.xlsx"), options));

            // The failing type initializer is named, which tells this failure apart from a
            // workbook or options error.
            Assert.Equal("Support.StringTable", e.TypeName);
        }

        [Fact]
        public void Workbook_IsReadThroughTheOleDbCalls()
        {
            ExcelRW workbook = new ExcelRW(DataFile("DriverWorkbook.xlsx"));
            // Reads need the workbook open. Close runs in finally even when an assertion fails.
            workbook.Open();
            try
            {
                // Sheets are looked up by their exact names.
                Assert.True(workbook.HasSheet("02.10.RISORSE"));
                Assert.False(workbook.HasSheet("02.99.MISSING"));
                ExcelSheet resources = workbook.GetSheet("02.10.RISORSE");
                // The test expects null from BuildFastRowSearch for this column.
                Assert.Null(resources.BuildFastRowSearch("INDICE_STANDARD"));
                // Reads the DESCRIZIONE_CLIENT cell of the row keyed "1".
                Assert.Equal("Temperature", resources.GetElement("DESCRIZIONE_CLIENT", "1"));
                // The workbook holds four sheets.
                Assert.Equal(4, workbook.GetAllSheets().Count);
            }
            finally
            {
                workbook.Close();
            }
        }

        [Fact]
        public void RpnTree_OrdersAGoodConditionByPriority()
        {
            // 1 + 2 = 3, inserted left to right as the condition builder does.
            RpnBuilderTreeRootNode root = new RpnBuilderTreeRootNode();
            // Nodes go in strictly left to right. The tree places each operator by its priority.
            root.InsertNode(Value("1"));
            root.InsertNode(Operator(typeof(RpnOperatorAddition), RpnBuilderItem.ArithmeticalPriority));
            root.InsertNode(Value("2"));
            root.InsertNode(Operator(typeof(RpnOperatorEquals), RpnBuilderItem.BooleanPriority));
            root.InsertNode(Value("3"));

            // Validate passes because every operator has both operands.
            Assert.True(root.Validate());
            ECondition condition = new ECondition();
            Assert.True(root.BuildExpression(condition));
            // Addition outranks the comparison, so the postfix order is 1 2 + 3 =.
            Assert.Equal(new[] { typeof(RpnValue), typeof(RpnValue), typeof(RpnOperatorAddition), typeof(RpnValue), typeof(RpnOperatorEquals) },
                condition.Expression.ConvertAll(item => item.GetType()));
            // With only constants, a workspace with no source is enough; 1 + 2 equals 3, so the
            // result is true.
            Assert.True(condition.SolveAsBoolean(new EWorkspace(null)));
        }

        [Fact]
        public void RpnTree_RejectsAConditionWithAMissingOperand()
        {
            // 1 +
            RpnBuilderTreeRootNode root = new RpnBuilderTreeRootNode();
            root.InsertNode(Value("1"));
            root.InsertNode(Operator(typeof(RpnOperatorAddition), RpnBuilderItem.ArithmeticalPriority));

            // The addition lacks its right operand.
            Assert.False(root.Validate());
            // Building is refused too, not only validating.
            Assert.False(root.BuildExpression(new ECondition()));
        }

        [Theory]
        [InlineData("VIS_1024", true)]
        [InlineData("FUN_7", true)]
        [InlineData("VIS_", false)]
        [InlineData("VIS_12a", false)]
        [InlineData("Temperature", false)]
        public void DictionaryKey_SyntaxCheck(string candidate, bool isKey)
        {
            // IsDictionaryKey returns null for a valid key. Here a key is a prefix, an underscore
            // and digits only, so "VIS_", "VIS_12a" and a plain word all fail.
            Assert.Equal(isKey, CommonProcessors.IsDictionaryKey(candidate, null) == null);
        }

        /// <summary>
        /// Makes a value leaf: the constant is parsed from the text, and the node is built without
        /// a builder item, its RPN item set directly.
        /// </summary>
        private static RpnBuilderTreeNode Value(string text)
        {
            RpnValue value = new RpnValue();
            Assert.True(value.ConfigureFromString(text));
            RpnBuilderTreeNode node = new RpnBuilderTreeNode(null);
            node.RpnItem = value;
            node.Descriptor = text;
            return node;
        }

        private static RpnBuilderTreeNode Operator(Type type, int priority)
        {
            // Makes an operator node from its RPN type and priority; the empty string fills the
            // third constructor parameter.
            return new RpnBuilderTreeNode(new RpnBuilderItem(type, type.Name, "", priority, 2, null));
        }
    }
}
