/*
 * Describes one named brick kind for raw patterns: a text prefix, an optional suffix, the brick
 * type, and an optional function that fills the brick from the text between prefix and suffix.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
	public class RawAccessCoordinatesBuilderItem
	{
		string _startingSubstring;
		string _closingSubstring;
		Type _brickType;
		CustomCommandBrickBuilderFunc _builderFunc;

		public RawAccessCoordinatesBuilderItem(
			Type brickType,
			string starting,
			string closing,
			CustomCommandBrickBuilderFunc builderFunc
			)
		{
			_startingSubstring = starting;
			_closingSubstring = closing;
			_brickType = brickType;
			_builderFunc = builderFunc;
		}

		/// <summary>
		/// Returns null when the prefix or a non-empty suffix is missing, or when the function
		/// rejects the text. Example: with prefix "Ignore" and suffix "bytes", "Ignore3bytes"
		/// leaves "3" for the function. With an empty suffix and no function, any text after the
		/// prefix is ignored.
		/// </summary>
		public CustomPatternBrick Parse(string test)
		{
			if (!test.StartsWith(StartingSubstring))
			{
				return null;
			}
			test = test.Remove(0, StartingSubstring.Length);
			if (!string.IsNullOrEmpty(ClosingSubstring))
			{
				if (!test.EndsWith(ClosingSubstring))
				{
					return null;
				}
				test = test.Remove(test.Length - ClosingSubstring.Length, ClosingSubstring.Length);
			}
			CustomPatternBrick brick = ReflectionHelper.CreateInstance(BrickType) as CustomPatternBrick;
			if (BuilderFunction != null)
			{
				if (!BuilderFunction(brick, test))
				{
					brick = null;
				}
			}
			return brick;
		}

		private string StartingSubstring
		{
			get
			{
				return _startingSubstring;
			}
		}

		private string ClosingSubstring
		{
			get
			{
				return _closingSubstring;
			}
		}

		private Type BrickType
		{
			get
			{
				return _brickType;
			}
		}

		private CustomCommandBrickBuilderFunc BuilderFunction
		{
			get
			{
				return _builderFunc;
			}
		}
	}
}
