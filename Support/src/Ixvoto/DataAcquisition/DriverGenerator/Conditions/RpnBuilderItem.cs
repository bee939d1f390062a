/*
 * Describes one operator or operand kind used when building RPN conditions: its start and end
 * symbols, precedence, number of operands, builder delegate and the RpnItem type to instantiate.
 * Priority constants order the operator groups from logic unary (10) up to assignment (1000), with
 * MinPriority and MaxPriority at the extremes.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions
{
  public class RpnBuilderItem
  {
    public const int MaxPriority = Int32.MaxValue;
    public const int MinPriority = 0;
    public const int LogicUnaryPriority = 10;
    public const int LogicBinaryPriority = 20;
		public const int ArithmeticalPriority = 25;
    public const int BooleanPriority = 30;
    public const int Assignement = 1000;

    private Type _rpnItemType;
    private string _startSymbol;
    private string _endSymbol;
    private int _priority;
    private int _numberOfSons;
    private RpnBuilderFunc _function;

    public RpnBuilderItem(Type rpnItemType, string startSymbol, string endSymbol, int priority, int numberOfSons, RpnBuilderFunc function)
    {
      _rpnItemType = rpnItemType;
      _startSymbol = startSymbol;
      _endSymbol = endSymbol;
      // A negative priority is clamped to MinPriority, so -5 becomes 0 and Priority is never below
      // zero.
      if (priority < 0) _priority = 0;
      else _priority = priority;
      _numberOfSons = numberOfSons;
      _function = function;
    }
    public Type RpnItemType { get { return _rpnItemType; } }
    public string StartSymbol { get { return _startSymbol; } }
    public string EndSymbol { get { return _endSymbol; } }
    public int Priority { get { return _priority; } }
    public int NumberOfSons { get { return _numberOfSons; } }
    public RpnBuilderFunc Function { get { return _function; } }
    /// <summary>
    /// An item counts as a sub-expression when it has a closing symbol, for example a bracket pair
    /// with a non-empty end symbol; operators with an empty end symbol are not.
    /// </summary>
    public bool IsSubExpression { get { if (_endSymbol.Length > 0) return true; else return false; } }
    /// <summary>
    /// Creates a fresh RpnItem through reflection on each call by finding and invoking the public
    /// parameterless constructor of the stored type; with no type it returns null.
    /// </summary>
    public RpnItem GetRpnItem()
    {
      if (_rpnItemType == null) return null;
      // One empty array serves both as the signature that selects the parameterless constructor
      // and as its empty argument list.
      Type[] types = new Type[0];
      System.Reflection.ConstructorInfo constructor = _rpnItemType.GetConstructor(types);
      RpnItem item = (RpnItem)constructor.Invoke(types);
      return item;
    }
  }
}
