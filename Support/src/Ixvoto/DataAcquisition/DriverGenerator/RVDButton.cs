/*
 * Holds seven values for an ICode item: an integer Code, X and Y, Width and Height, an integer
 * Function and a Filename. Each is a read-write property with no validation, and a new instance
 * starts with every value at its default.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator;

public class RVDButton : ICode
{
	private int code;

	private int x;

	private int y;

	private int width;

	private int height;

	private int function;

	private string filename;

	public int Code
	{
		get
		{
			return code;
		}
		set
		{
			code = value;
		}
	}

	public int X
	{
		get
		{
			return x;
		}
		set
		{
			x = value;
		}
	}

	public int Y
	{
		get
		{
			return y;
		}
		set
		{
			y = value;
		}
	}

	public int Width
	{
		get
		{
			return width;
		}
		set
		{
			width = value;
		}
	}

	public int Height
	{
		get
		{
			return height;
		}
		set
		{
			height = value;
		}
	}

	public int Function
	{
		get
		{
			return function;
		}
		set
		{
			function = value;
		}
	}

	public string Filename
	{
		get
		{
			return filename;
		}
		set
		{
			filename = value;
		}
	}

	public RVDButton()
	{
	}
}
