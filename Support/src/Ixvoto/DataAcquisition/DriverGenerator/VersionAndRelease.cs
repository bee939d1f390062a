/*
 * Builds the compiler version from the application's product version string and formats it as a
 * caption. GetVersion starts from a value made from System.Environment.Version and overwrites its
 * four fields only when the product version splits into exactly four dot-separated parts.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator
{
	using System;
    
	using System.Windows.Forms;
	using Ixvoto.Common;
	using Ixvoto.DataAcquisition.Engine.Drivers;
    
	/// <summary>
	/// Utilities for version and release.
	/// </summary>
	public static class VersionAndRelease
	{        
		/// <summary>
		/// Retrieve a caption containing version informations.
		/// </summary>
		public static string GetCaption()
		{
			CompilerVersion version = GetVersion();
			FastStringBuilder builder = new FastStringBuilder();
			builder.Append(" version ");
			builder.Append(version.Major.ToString());
			builder.Append(".");
			builder.Append(version.Minor.ToString());
			builder.Append(".");
			builder.Append(version.Revision.ToString());
			builder.Append(".");
			builder.Append(version.Build.ToString());
	
			return builder.ToString();
		}

		/// <summary>
		/// Retrieve an object containing current version
		/// </summary>
		public static CompilerVersion GetVersion()
		{
			CompilerVersion res = new CompilerVersion(System.Environment.Version);
			string productVersion=System.Windows.Forms.Application.ProductVersion;

			string[]subStrings = productVersion.Split('.');
			int[] ints = new int[subStrings.Length];
			int idx = 0; 
            foreach (string s in subStrings)
            {
                int? val;
                val = StringConversions.FromSignedDecimalToInt32(s);
                // A part that does not convert leaves its slot at 0.
                if (val.HasValue)
                    ints[idx] = val.Value;
                ++idx;
            }
			if(ints.Length == 4)
			{
				res.Major = ints[0];
				res.Minor = ints[1];
				res.Revision = ints[2];
				res.Build = ints[3];
	    }
		return res;
	}
	}
}
