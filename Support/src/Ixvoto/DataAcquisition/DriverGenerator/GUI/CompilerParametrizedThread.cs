/*
 * Binds a compiler configuration to a CompilerThreadFunction so the pair can run as a method with
 * no parameters, for example as a thread's start method; ThreadFunction calls the function with
 * the stored configuration.
 */
using Ixvoto.DataAcquisition.DriverGenerator.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.GUI;

public class CompilerParametrizedThread
{
	private CompilerThreadFunction function;

	private CompilerConfiguration configuration;

	public CompilerParametrizedThread(CompilerThreadFunction function, CompilerConfiguration configuration)
	{
		this.function = function;
		this.configuration = configuration;
	}

	public void ThreadFunction()
	{
		try
		{
			function(configuration);
		}
		finally
		{
		}
	}
}
