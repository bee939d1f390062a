using System;
using System.Text;
using System.IO;

namespace Ixvoto.DeviceManager.Business
{
    /// <summary>
    /// Encapsulates the concept of a formula
    /// </summary>
    /// <remarks>
    /// The Decode and Encoding of formula values is by default for two byte values.
    /// It is however possible to set the number of byte elements against the formula
    ///
    /// The formula provided support 
    /// 
    /// Binary based numbers that are represented by the formula token <code>B00101101</code>
    /// Hex based numbers that are represented by the formula token <code>H01234567</code>
    /// Decimal based numbers that are represented by the formula token <code>-10</code>, <code>0</code>, <code>10</code>
    ///  
    /// A range of simple functional tokens are supported
    /// <code>SE,SEW,SEB,TS,NOT,ABS,CHS,SGN</code>
    /// 
    /// A range of operator tokens are recognised
    /// <code>+-*\/^=&lt;&gt;&amp;|%!</code>
    /// Power operations are not supported and raise an exception.
    /// 
    /// Limiter tokens <code>()</code> are supported to construct compound formulae along with 
    /// separator token <code>;</code> which seperates delimited arguments.
    /// 
    /// Multi argument tokens <code>IF(X=1;Y;X)</code>, <code>LS(X;2;1)</code>, <code>RS(X;2;0)</code> are also supported.
    /// 
    /// The class provides a means of setting a 8 bit or 16 bit value against a base value using a formula.
    /// </remarks>
    internal class FormulaProcessor
    {
        #region Constants

        // Note Developer
        //
        // Other tokens will need to be added into the
        // symbols below if more operators or parameters
        // need to be recognised and processed by this
        // C# implementation of the formula capability provided
        // in the controller.

        /// <summary>
        /// Operator tokens supported by the formula processor implementation
        /// </summary>
        private const string FORMULA_OPERATORS = "+-*/\\^=<>&|%!";

        /// <summary>
        /// Limiter tokens supported by the formula processor implementation
        /// </summary>
        private const string FORMULA_LIMITERS = "()";

        /// <summary>
        /// Separator tokens supported by the formula processor implementation
        /// </summary>
        private const string FORMULA_SEPARATORS = ";";

        /// <summary>
        /// Variable tokens supported by the formula processor implementation
        /// </summary>
        private const string FORMULA_VARIABLES = "XY";

        /// <summary>
        /// Prefix symbol for numbers represented in hexadecimal
        /// </summary>
        private const string FORMULA_NUMBER_HEX_PREFIX = "H";

        /// <summary>
        /// Prefix symbol for numbers represented in binary
        /// </summary>
        private const string FORMULA_NUMBER_BIN_PREFIX = "B";

        #region Function Value Tokens
        private const string FORMULA_TOKEN_VALUE_IF = "IF";
        private const string FORMULA_TOKEN_VALUE_LS = "LS";
        private const string FORMULA_TOKEN_VALUE_RS = "RS";
        private const string FORMULA_TOKEN_VALUE_SE = "SE";
        private const string FORMULA_TOKEN_VALUE_SEW = "SEW";
        private const string FORMULA_TOKEN_VALUE_SEB = "SEB";
        private const string FORMULA_TOKEN_VALUE_TS = "TS";
        private const string FORMULA_TOKEN_VALUE_NOT = "NOT";
        private const string FORMULA_TOKEN_VALUE_ABS = "ABS";
        private const string FORMULA_TOKEN_VALUE_CHS = "CHS";
        private const string FORMULA_TOKEN_VALUE_SGN = "SGN";
        #endregion

        #endregion

        /// <summary>
        /// Encapsulates the concept of a exception for premature end of 
        /// formula token stream exception that can be raised when parsing a formula
        /// </summary>
        public class EmptyFormulaStringException : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a unexpected end of 
        /// formula token stream exception that can be raised when parsing a formula
        /// </summary>
        public class UnexpectedEndOfFormulaAfterFunctionLabel : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a exception for no operator handler defined
        /// for parsed function exception that can be raised when parsing a formula 
        /// of the type that contains no defined handler for the function
        /// </summary>
        public class NoFormulaHandlerDefinedForFunctionException : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a exception for missing closing bracket or separator
        /// formula token exception that can be raised when parsing a formula .
        /// </summary>
        public class MissingFormulaClosingBracketOrSeparatorException : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a exception for missing separator
        /// formula token exception that can be raised when parsing a formula .
        /// </summary>
        public class MissingFormulaSeparatorException : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a exception for missing closing bracket
        /// formula token exception that can be raised when parsing a formula .
        /// </summary>
        public class MissingFormulaClosingBracketException : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a exception for unexpected token where was
        /// expected a numerical formula token exception that can be raised when parsing a formula
        /// </summary>
        public class UnexpectedFormulaTokenInsteadOfNumberException : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a exception for power operations are not yet
        /// supported by the parsing engine for parsing a formula
        /// </summary>
        public class PowerFormulaOperationNotSupportedException : ApplicationException
        {
        }

        /// <summary>
        /// Encapsulates the concept of a Y value out of range exception for parsing a formula 
        /// </summary>
        public class FormulaYValueOurOfRangeException : ApplicationException
        {
        }

        /// <summary>
        /// Enumerates the different supported tokens
        /// </summary>
        public enum TokenType : int
        {
            FormulaTokenUndefined = 0,
            FormulaTokenBinNumber,
            FormulaTokenHexNumber,
            FormulaTokenDecNumber,
            FormulaTokenVariable,
            FormulaTokenOperator,
            FormulaTokenLimiter,
            FormulaTokenFunction,
            FormulaTokenSeparator,
            FormulaTokenFunction3arg,
            FormulaTokenEOF
        };

        /// <summary>
        /// Encapsulates the concept of a formula token
        /// </summary>
        internal struct FormulaToken
        {
            private TokenType _type;
            private string _value;

            public FormulaToken(TokenType tokenType, string value)
            {
                _type = tokenType;
                _value = value;
            }

            /// <summary>
            /// Gets the Numeric Value for a token that supports a numeric conversion
            /// </summary>
            /// <returns>the C# short value with the text formatted number converted into a value</returns>
            public short GetNumericValue()
            {
                short rtn = 0;
                switch (_type)
                {
                    case TokenType.FormulaTokenBinNumber:
                        rtn = Convert.ToInt16(_value.Substring(1), 2);
                        break;
                    case TokenType.FormulaTokenDecNumber:
                        rtn = Convert.ToInt16(_value, 10);
                        break;
                    case TokenType.FormulaTokenHexNumber:
                        rtn = Convert.ToInt16(_value.Substring(1), 16);
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// Gets the Numeric Value for a token represented as a bin, hex or decimal number
            /// </summary>
            /// <returns>true if the token represents a numerical values</returns>
            public bool IsTokenNumeric()
            {
                bool rtn = false;

                rtn = _type == TokenType.FormulaTokenBinNumber
                    || _type == TokenType.FormulaTokenDecNumber
                    || _type == TokenType.FormulaTokenHexNumber
                    ;

                return rtn;

            }

            public TokenType FormulaTokenType
            {
                get
                {
                    return _type;
                }
            }

            /// <summary>
            /// Gets the value of the formula token
            /// </summary>
            /// <example>A Formula value for a Binary number would return the
            /// whole token text <code>B00101101 </code> where as the
            /// value of the binary number would be made up of the 8 characters
            /// <code>00101101 </code></example>
            public string Value
            {
                get
                {
                    return _value;
                }
            }

        }

        private string _formula;

        private TextReader _formulaReader;

        private FormulaToken _currentToken;

        private int _byteCount;

        private short _xRead;             // access to device read value via formula 'X'

        private short _yWrite;            // access to device write value via formula 'Y'

        private bool _isSignedNumber;

        public FormulaProcessor(string formulaToParse)
        {
            // stripped of any blanks that might have been applied by controller configuration
            _formula = formulaToParse.Replace(" ", "").ToUpper();
        }

        /// <summary>
        /// Set the value of the Device via its Y "set value"
        /// </summary>
        /// <param name="valueToSet">the value/expected result that you would like to set</param>
        /// <param name="baseWord">the X value to which the formula would be based against</param>
        /// <param name="byteCount">specifies 1 or 2 bytes for a result</param>
        /// <returns>value of the Y "setter" value</returns>
        public short SetValueToWord(int valueToSet, short baseWord, int byteCount)
        {
            _byteCount = byteCount;
            _xRead = baseWord;
            _yWrite = (short)valueToSet;

            // substitution of values into formula placeholders
            string formula = _formula.Replace("X", FORMULA_NUMBER_HEX_PREFIX + _xRead.ToString("X4"));
            formula = formula.Replace("Y", FORMULA_NUMBER_HEX_PREFIX + _yWrite.ToString("X4"));

            // replace the formula string with a function that will allow actual parsing
            _formulaReader = new StringReader(formula);

            moveNextToken();

            // check to se if the token stream is not giving EOF (empty formula)
            if (FormulaProcessor.TokenType.FormulaTokenEOF == _currentToken.FormulaTokenType)
            {
                return _yWrite;
            }
            else
            {
                short result;
                // OK. The formual process through its parser can give us a logical result
                level1(out result);
                return result;
            }
        }

        /// <summary>
        /// Set the value of the Device via its Y "set value"
        /// </summary>
        /// <param name="valueToSet">the value/expected result that you would like to set</param>
        /// <param name="baseByte">the X value to which the formula would be based against</param>
        /// <returns>value of the Y "setter" value</returns>
        public byte SetValueToByte(int valueToSet, byte baseByte)
        {

            if (valueToSet < -128 || valueToSet > 255)
            {
                throw new FormulaYValueOurOfRangeException();
            }
  
            if (_formula == null || _formula == "")
            {
                return (byte)valueToSet;
            }
            else
            {
                short result = SetValueToWord(valueToSet, baseByte, 1);
                byte[] resultBytes = BitConverter.GetBytes(result);
                return resultBytes[0];             
            }

        }

        /// <summary>
        /// Get the value of the Device via its X "removed from the formula"
        /// </summary>
        /// <param name="word">the Y value to which the formula would be based against to get a X/read value</param>
        /// <param name="byteCount">specifies 1 or 2 bytes for the value</param>
        /// <returns>The X mapped value</returns>
        private int getValueFromWord(short word, int byteCount)
        {
            _byteCount = byteCount;
            _xRead = word;

            short result=0;

            if (_formula != null && _formula.Length != 0)
            {
                // substitution of values into formula placeholders

                // set the X description value to be the aquired read value hex formatted
                string formula = _formula.Replace("X", FORMULA_NUMBER_HEX_PREFIX + _xRead.ToString("X4"));

                // replace the formula string with a function that will allow actual parsing
                _formulaReader = new StringReader(formula);

                // move to the next token based on the input string represented by the formula
                moveNextToken();

                // check to se if the token stream is not giving EOF (empty formula)
                if (FormulaProcessor.TokenType.FormulaTokenEOF == _currentToken.FormulaTokenType)
                {
                    throw new EmptyFormulaStringException();
                }

                level1(out result);
                if (_isSignedNumber == false)
                {
                    return (ushort)result;
                }
                else
                {
                    return result;
                }  
            }
            else
            {
                return (ushort)word;
            }

        }

        /// <summary>
        /// Wrapper Access for an unsigned X/read value mapped against a formula for a two byte value
        /// </summary>
        /// <param name="word">value read from read buffer</param>
        /// <returns>Unsigned X/read value mapped against a formula</returns>
        public int GetValueFromWord(short word)
        {
            return getValueFromWord(word, 2);
        }

        #region Logical Parser

        /// <summary>
        /// Parses the Level 1 expression symbol of the I.P.C625 Formula
        /// </summary>
        private void level1(out short result)
        {
            level2(out result); // Get another operand

            while (FormulaProcessor.TokenType.FormulaTokenOperator == _currentToken.FormulaTokenType)
            {
                FormulaToken _currentOpeationToken = _currentToken;
                short operand;

                moveNextToken();

                level2(out operand);
                result = computeArithmetic(_currentOpeationToken, result, operand); // Compute current total
            }

        }

        /// <summary>
        /// Parses the Level 2 expression symbol of the I.P.C625 Formula
        /// </summary>
        private void level2(out short result)
        {

            // Evaluate operand or expression on left
            level2_1(out result);

            while (_currentToken.Value.Equals("+") || _currentToken.Value.Equals("-"))
            {
                FormulaToken _currentOpeationToken = _currentToken;

                // Remember operator
                moveNextToken();

                // Evaluate operand or expression on right
                short operand;
                level2_1(out operand);

                result = computeArithmetic(_currentOpeationToken, result, operand); // Compute current total
            }
        }

        /// <summary>
        /// Parses the Level 2.1 expression symbol of the I.P.C625 Formula
        /// </summary>
        private void level2_1(out short result)
        {

            string operatorClass = "*/%|&\\";

            // Evaluate operand or expression on left
            level2_2(out result);

            while (_currentToken.FormulaTokenType!=FormulaProcessor.TokenType.FormulaTokenEOF && operatorClass.IndexOf(_currentToken.Value) >= 0)
            {
                FormulaToken _currentOpeationToken = _currentToken;

                // Remember operator
                moveNextToken();

                // Evaluate operand or expression on right
                short operand; 
                level2_2(out operand);

                result = computeArithmetic(_currentOpeationToken, result, operand); // Compute current total
            }
        }

        /// <summary>
        /// Parses the Level 2.2 expression symbol of the I.P.C625 Formula
        /// </summary>
        private void level2_2(out short result)
        {
            // Evaluate operand or expression on left
            level4(out result);

            if (_currentToken.Value == "^")
            {
                FormulaToken _currentOpeationToken = _currentToken;

                moveNextToken();

                // Evaluate operand or expression on right
                short operand;
                level2_2(out operand);

                //produce correct value
                result = computeArithmetic(_currentOpeationToken, result, operand);
            }
        }

        /// <summary>
        /// Parses the Level 4 expression symbol of the I.P.C625 Formula
        /// </summary>
        private void level4(out short result)
        {
            // Handle unary + and -

            short operand;

            if (_currentToken.FormulaTokenType == FormulaProcessor.TokenType.FormulaTokenOperator && (_currentToken.Value.Equals("+") || _currentToken.Value.Equals("-")))
            {
                FormulaToken token = _currentToken;
                moveNextToken();

                level5(out operand);
                if (token.FormulaTokenType != FormulaProcessor.TokenType.FormulaTokenEOF)
                    operand = unary(token, operand);
            }
            else
            {
                level5(out operand);
            }

            result = operand;
        }

        /// <summary>
        /// Computes the Level 4 unary expression symbol of the I.P.C625 Formula
        /// </summary>
        private short unary(FormulaToken token, short operand)
        {
            short r = operand; // For '+'
            if (token.Value.Equals("-"))
            {
                r = (short)-operand;
            }
            return r;
        }

        /// <summary>
        /// Parses the Level 5 expression symbol of the I.P.C625 Formula
        /// </summary>
        private void level5(out short result)
        {

            short operand1;
            short operand2;
            short operand3;
            FormulaProcessor.FormulaToken functionToken;

            if (FormulaProcessor.TokenType.FormulaTokenFunction == _currentToken.FormulaTokenType)
            {

                functionToken = _currentToken; // Save operator

                // Eat current function
                moveNextToken();

                level6(out operand1, out operand2, out operand3);
                if (functionToken.FormulaTokenType == FormulaProcessor.TokenType.FormulaTokenEOF)
                {
                    throw new UnexpectedEndOfFormulaAfterFunctionLabel();
                }
                else
                {
                    result = evaluateSimpleFunction(functionToken, operand1);
                }

            }
            else if (FormulaProcessor.TokenType.FormulaTokenFunction3arg == _currentToken.FormulaTokenType)
            {

                functionToken = _currentToken; // Save operator

                // Eat current function
                moveNextToken();

                level6(out operand1, out operand2, out operand3);
                if (functionToken.FormulaTokenType == FormulaProcessor.TokenType.FormulaTokenEOF)
                {
                    throw new UnexpectedEndOfFormulaAfterFunctionLabel();
                }
                else
                {
                    result = evaluate3ArgFunction(functionToken, operand1, operand2, operand3);
                }

            }
            else
            {
                level6(out result, out operand2, out operand3);
            }
        }

        /// <summary>
        /// Evaluates a three argument function of the I.P.C625 Formula
        /// </summary>
        private short evaluate3ArgFunction(FormulaProcessor.FormulaToken token, short operand1, short operand2, short operand3)
        {
            short result;
            string val = token.Value;
            switch (val)
            {
                case FORMULA_TOKEN_VALUE_IF:
                    result = ((operand1 == 1) ? operand2 : operand3);
                    break;
                case FORMULA_TOKEN_VALUE_LS:
                    result = BinaryHelper.FunctionLS(operand1, operand2, operand3);
                    break;
                case FORMULA_TOKEN_VALUE_RS:
                    result = BinaryHelper.FunctionRS(operand1, operand2, operand3);
                    break;
                default:
                    throw new NoFormulaHandlerDefinedForFunctionException();
            }
            return result;
        }

        /// <summary>
        /// Evaluates a single argument function of the I.P.C625 Formula
        /// </summary>
        private short evaluateSimpleFunction(FormulaProcessor.FormulaToken token, short operand)
        {
            short result;
            switch (token.Value)
            {
                case FORMULA_TOKEN_VALUE_SE:
                    _isSignedNumber = true;
                    result = BinaryHelper.FunctionSE(operand, _byteCount);
                    break;
                case FORMULA_TOKEN_VALUE_SEW:
                    _isSignedNumber = true;
                    result = BinaryHelper.FunctionSE(operand, 2);
                    break;
                case FORMULA_TOKEN_VALUE_SEB:
                    _isSignedNumber = true;
                    result = BinaryHelper.FunctionSE(operand, 1);
                    break;
                case FORMULA_TOKEN_VALUE_TS:
                    result = BinaryHelper.FunctionTS(operand);
                    break;
                case FORMULA_TOKEN_VALUE_NOT:
                    result = (short)~operand;
                    break;
                case FORMULA_TOKEN_VALUE_ABS:
                    result = (short)Math.Abs(operand);
                    break;
                case FORMULA_TOKEN_VALUE_CHS:
                    result = (short)-operand;
                    break;
                case FORMULA_TOKEN_VALUE_SGN:
                    result = (short)Math.Sign(operand);
                    break;
                default:
                    throw new UnexpectedEndOfFormulaAfterFunctionLabel();
            }
            return result;
        }

        /// <summary>
        /// Parses the Level 6 expression symbol of the I.P.C625 Formula
        /// </summary>
        private void level6(out short operand1, out short operand2, out short operand3)
        {
            operand2 = 0;
            operand3 = 0;

            // Handle Opening bracket plus opening bracket inside
            if (FormulaProcessor.TokenType.FormulaTokenLimiter == _currentToken.FormulaTokenType
                && _currentToken.Value.Equals("("))
            {
                moveNextToken();

                level1(out operand1);
                if (!_currentToken.Value.Equals(")") && !_currentToken.Value.Equals(";"))
                {
                    throw new MissingFormulaClosingBracketOrSeparatorException();
                }

                if (_currentToken.Value.Equals(";"))
                {
                    moveNextToken();

                    level1(out operand2);
                    if (!_currentToken.Value.Equals(";"))
                    {
                        throw new MissingFormulaSeparatorException();
                    }

                    moveNextToken();

                    level1(out operand3);
                    if (!_currentToken.Value.Equals(")"))
                    {
                        throw new MissingFormulaClosingBracketException();
                    }
                }

                // Eat closing bracket
                moveNextToken();
            }
            else
            {
                levelDecodeNumbers(out operand1);
            }
        }


        /// <summary>
        /// Decodes the Number and its associated value.
        /// </summary>
        private void levelDecodeNumbers(out short result)
        {
            if (_currentToken.IsTokenNumeric())
            {
                result = _currentToken.GetNumericValue();
                moveNextToken();
            }
            else
            {

                throw new UnexpectedFormulaTokenInsteadOfNumberException();
            }
        }

        /// <summary>
        /// Computes the operation of an operator token against its two operands
        /// </summary>
        private short computeArithmetic(FormulaProcessor.FormulaToken token, short leftOperand, short rightOperand)
        {
            short _result = leftOperand;
            switch (token.Value)
            {
                case "+":
                    _result += rightOperand;
                    break;
                case "-":
                    _result -= rightOperand;
                    break;
                case "*":
                    _result *= rightOperand;
                    break;
                case "/":
                    _result /= rightOperand;
                    break;
                // Integer division is performed in C#
                case "\\":
                    _result /= rightOperand;
                    break;
                case "%":
                    _result %= rightOperand;
                    break;
                case "&":
                    _result &= rightOperand;
                    break;
                case "|":
                    _result |= rightOperand;
                    break;
                case "!":
                    _result ^= rightOperand;
                    break;
                case "=":
                    _result = (short)((leftOperand == rightOperand) ? 1 : 0);
                    break;
                case ">":
                    _result = (short)((leftOperand > rightOperand) ? 1 : 0);
                    break;
                case "<":
                    _result = (short)((leftOperand < rightOperand) ? 1 : 0);
                    break;
                case ">=":
                    _result = (short)((leftOperand >= rightOperand) ? 1 : 0);
                    break;
                case "<=":
                    _result = (short)((leftOperand <= rightOperand) ? 1 : 0);
                    break;
                case "^":
                    throw new PowerFormulaOperationNotSupportedException();
                default:
                    throw new NoFormulaHandlerDefinedForFunctionException();
            }
            return _result;
        }

        #endregion

        #region Token Parser

        private void moveNextToken()
        {
            _currentToken = getNextToken();
        }

        private FormulaToken getNextToken()
        {
            FormulaToken result;
            TokenType tokenType;
            int nextChar;
            char currentChar = ' ';

            StringBuilder unresolvedToken = new StringBuilder();

            if (_formulaReader.Peek() != -1)
            {
                currentChar = (char)_formulaReader.Read();
                tokenType = TokenType.FormulaTokenUndefined;

                if (FORMULA_OPERATORS.IndexOf(currentChar) >= 0)
                {
                    tokenType = TokenType.FormulaTokenOperator;
                    unresolvedToken.Append(currentChar);

                    // Handle greater and/or equal operator
                    if (currentChar == '<' || currentChar == '>')
                    {
                        nextChar = _formulaReader.Peek();
                        if (nextChar != -1 && (char)nextChar == '=')
                        {
                            unresolvedToken.Append((char)_formulaReader.Read());
                        }
                    }
                }
                else if (FORMULA_LIMITERS.IndexOf(currentChar) >= 0)
                {
                    unresolvedToken.Append(currentChar);
                    tokenType = TokenType.FormulaTokenLimiter;
                }
                else if (FORMULA_SEPARATORS.IndexOf(currentChar) >= 0)
                {
                    unresolvedToken.Append(currentChar);
                    tokenType = TokenType.FormulaTokenSeparator;
                }
                else if (FORMULA_VARIABLES.IndexOf(currentChar) >= 0)
                {
                    unresolvedToken.Append(currentChar);
                    tokenType = TokenType.FormulaTokenVariable;
                }
                else if (FORMULA_NUMBER_HEX_PREFIX.IndexOf(currentChar) >= 0)
                {
                    unresolvedToken.Append(currentChar);
                    while ((nextChar = _formulaReader.Peek()) != -1 && isCharGenericLimiter((char)nextChar) == false)
                    {
                        unresolvedToken.Append((char)_formulaReader.Read());
                    }
                    tokenType = TokenType.FormulaTokenHexNumber;
                }
                else if (FORMULA_NUMBER_BIN_PREFIX.IndexOf(currentChar) >= 0)
                {
                    unresolvedToken.Append(currentChar);
                    while ((nextChar = _formulaReader.Peek()) != -1 && isCharGenericLimiter((char)nextChar) == false)
                    {
                        unresolvedToken.Append((char)_formulaReader.Read());
                    }
                    tokenType = TokenType.FormulaTokenBinNumber;
                }
                else if (Char.IsNumber(currentChar))
                {
                    unresolvedToken.Append(currentChar);
                    while ((nextChar = _formulaReader.Peek()) != -1 && isCharGenericLimiter((char)nextChar) == false)
                    {
                        unresolvedToken.Append((char)_formulaReader.Read());
                    }
                    tokenType = TokenType.FormulaTokenDecNumber;
                }
                else if (Char.IsLetter(currentChar))
                {
                    unresolvedToken.Append(currentChar);
                    while ((nextChar = _formulaReader.Peek()) != -1 && isCharGenericLimiter((char)nextChar) == false)
                    {
                        unresolvedToken.Append((char)_formulaReader.Read());
                    }

                    // do processing of the functions..

                    if ((unresolvedToken.ToString().Equals(FORMULA_TOKEN_VALUE_LS))
                        || (unresolvedToken.ToString().Equals(FORMULA_TOKEN_VALUE_RS))
                        || (unresolvedToken.ToString().Equals(FORMULA_TOKEN_VALUE_IF)))
                    {
                        tokenType = TokenType.FormulaTokenFunction3arg;
                    }
                    else
                    {
                        tokenType = TokenType.FormulaTokenFunction;
                    }

                }

                result = new FormulaToken(tokenType, unresolvedToken.ToString());
            }
            else
            {
                // case of void/empty formula
                result = new FormulaToken(TokenType.FormulaTokenEOF, String.Empty);
            }

            return result;
        }

        /// <summary>
        /// Function that recognises the tokens used by the formula that bound valuable functions or operations
        /// </summary>
        private bool isCharGenericLimiter(char charValue)
        {
            bool result = false;
            result = result
                || (FORMULA_LIMITERS.IndexOf(charValue) >= 0
               || FORMULA_OPERATORS.IndexOf(charValue) >= 0
               || FORMULA_SEPARATORS.IndexOf(charValue) >= 0);

            return result;

        }

        #endregion
        /// <summary>
        /// Encapsulates the Binary Operations for implementing the Left Shift, Right Shift and signing a number
        /// </summary>
        internal static class BinaryHelper
        {

            /// <summary>
            /// Perform a sign extension on a byte or word aligned value
            /// </summary>
            /// <param name="argument">integer to sign by two/one byte</param>
            /// <param name="byteCount">signing of one or two bytes</param>
            /// <returns>the signed value</returns>
            public static short FunctionSE(short argument, int byteCount)
            {
                short result;
                switch (byteCount)
                {
                    case 1:
                        byte[] d = BitConverter.GetBytes(argument);
                        if (BitConverter.IsLittleEndian)
                        {
                            // little endian
                            result = (sbyte)d[0];
                        }
                        else
                        {
                            // big endian
                            result = (sbyte)d[1];
                        }
                        break;
                    default:
                        result = argument;
                        break;
                }
                return result;
            }

            /// <summary>
            /// Returns the argument unchanged
            /// </summary>
            /// <param name="argument">number to pass through</param>
            /// <returns>the argument</returns>
            public static short FunctionTS(short argument)
            {
                return argument;
            }

            /// <summary>
            /// Perform a Shift left operation
            /// </summary>
            /// <param name="numberToShift">number to shift</param>
            /// <param name="shiftLength">number of bits to shift</param>
            /// <param name="fillValue">bit to use to set the shifted bits place holders</param>
            /// <returns>the shified left number</returns>
            public static short FunctionLS(short numberToShift, short shiftLength, short fillValue)
            {

                short result = (short)(numberToShift << shiftLength);

                if (fillValue == 1)
                {
                    short setMask = Convert.ToInt16("".PadLeft(shiftLength, '1'), 2);
                    result |= setMask;
                }

                return result;
            }

            /// <summary>
            /// Perform a Shift right operation
            /// </summary>
            /// <param name="numberToShift">number to shift</param>
            /// <param name="shiftLength">number of bits to shift</param>
            /// <param name="fillValue">bit to use to set the shifted bits place holders</param>
            /// <returns>the shified right number</returns>
            public static short FunctionRS(short numberToShift, short shiftLength, short fillValue)
            {
                char maskValue;

                // XXXX XXXX XXXX XXXX
                string byteString = Convert.ToString(numberToShift, 2).PadLeft(16, '0');

                // keep the leading bits that remain after the shift
                byteString = byteString.Substring(0, 16 - shiftLength);

                maskValue = (fillValue == 0) ? '0' : '1';

                // fill bits followed by the remaining bits
                string result = new string(maskValue, shiftLength) + byteString;

                return Convert.ToInt16(result, 2);
            }

        }
    }
}
