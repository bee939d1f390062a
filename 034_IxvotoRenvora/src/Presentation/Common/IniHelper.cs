namespace Ixvoto.Renvora.Presentation.Common
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Ini实用工具类，用来对配置文件进行读写操作。
    /// </summary>
    /// 
    public class IniHelper
    {
        /// <summary>
        /// 取整数值.如果KEY的值是字符，返回0.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
        public static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        public static uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, ref string lpReturnedString, string lpFileName)
        {

            StringBuilder lpReturnString = new StringBuilder(500);
            uint u = GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnString, 500, lpFileName);
            lpReturnedString = lpReturnString.ToString();
            return u;
        }

        /// <summary>
        /// 取指定的KEY项的值,作用和前者相似.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// 写字符串的指定项值.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary >
        ///  写整数值的指定项. 
        /// </summary >
        /// <param name="lpAppName" ></param >
        /// <param name="lpKeyName" ></param >
        /// <param name="nValue" ></param >
        /// <param name="lpFileName" ></param >
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileInt")]
        public static extern uint WritePrivateProfileInt(string lpAppName, string lpKeyName, int nValue, string lpFileName);
    }
}
