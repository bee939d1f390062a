/*
 * Names a dictionary from unsigned integer keys to DataValue objects, adding no members.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace BinaryConversion
{
	internal class DataValueDictionary: Dictionary<uint, DataValue>
	{
	}
}
