/// <summary>
/// Runs a command-line tool that takes exactly one argument, a node number from 1 to 256, has
/// SydaLin.DeviceManagerApi format that node, and turns the outcome into the process exit code. It
/// exits with 100 for a wrong argument count, 101 for a non-numeric or out-of-range node, 99 for
/// any other exception, 200 for an empty response code, and otherwise the number in the code's last
/// five characters. It also declares an attribute that stores a version string.
/// </summary>
public sealed class AssemblyCompactVersionAttribute : System.Attribute
{
    public readonly string VersionValue;
    public AssemblyCompactVersionAttribute(string version) { VersionValue = version; }
}
namespace ExecFormatMfk
{
	public class Program
	{
		public static int Main(string[] args)
		{
		    try
		    {
				   // check the args
		            bool isargs_Corrected = (args != null && args.Length == 1);
		            if (isargs_Corrected==false)
		                return 100; // param count error

		            // preaparing API calls
		            SydaLin.DeviceManagerApi api = new SydaLin.DeviceManagerApi();
		            SydaLin.DeviceManagerApiResponse response = new SydaLin.DeviceManagerApiResponse();
				  
                   int intnode = -1;
                   try {
                         intnode = System.Convert.ToInt32(args[0]); // node ex. 200
                       } 
	               catch (System.Exception ex) {
                         return 101; //exception
                       }

				// api calls
		            isargs_Corrected = (intnode >= 1 && intnode <= 256);
		            if (isargs_Corrected == false)
					    return 101; // param error
				
                   api.FormatMfk(intnode, response);
                   
		            int returnValue = 200;
					if (response.ResponseCode != string.Empty)
		            {
		                string value = response.ResponseCode;
		                // For example, a code ending in "00042" gives 42; a code shorter than five
		                // characters or with non-digits there throws and exits 99.
		                string tmp = value.Substring(value.Length - 5, 5);
		                returnValue = System.Convert.ToInt32(tmp);
		            };
					
		            return returnValue;
					
		    }
		    catch (System.Exception ex)
		    {
		        return 99; // Exception
			 }

		}
	}
}
