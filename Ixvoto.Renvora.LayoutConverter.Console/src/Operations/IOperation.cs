/*
 * Declares the single Execute step that Program runs for each conversion operation.
 */
using System;

namespace Ixvoto.Renvora.LayoutConverter.Console.Operations
{
	public interface IOperation
	{
		void Execute();
	}
}
