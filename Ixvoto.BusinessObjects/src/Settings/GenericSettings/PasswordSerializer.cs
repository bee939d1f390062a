using System.Text;

using Ixvoto.Common;

namespace Ixvoto.BusinessObjects.Settings.GenericSettings
{
    /// <summary>
    /// Stored form of password settings: the UTF-8 bytes in Base64, so that a password is not kept
    /// as plain text in the settings table.
    /// </summary>
    public static class PasswordSerializer
    {
        public static string Serialize(string password)
        {
            return Encoding.ASCII.GetString(Base64Codec.ToBase64(Encoding.UTF8.GetBytes(password ?? string.Empty)));
        }

        public static string Deserialize(string stored)
        {
            return Encoding.UTF8.GetString(Base64Codec.FromBase64(stored ?? string.Empty));
        }
    }
}
