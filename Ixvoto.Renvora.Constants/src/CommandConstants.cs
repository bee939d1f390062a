/*
 * String codes for simple device commands, two numbers joined by a dash; each on/off pair shares
 * the first number and ends in 1 for on, 0 for off.
 */
namespace Ixvoto.Renvora.Constants
{
    // Command codes
    public static class CommandConstants
    {
        public const int SIMPLE_COMMAND_ID = -1;

        public const string POWER_ON_CODE = "1-1";
        public const string POWER_OFF_CODE = "1-0";
        public const string LIGHT_ON_CODE = "2-1";                            
        public const string LIGHT_OFF_CODE = "2-0";
        public const string DEFROST_CODE = "3-1";
        public const string LOCK_KEYBOARD_CODE = "0-1";
        public const string UNLOCK_KEYBOARD_CODE = "0-0";
        public const string CLOCK_SYNCRO_CODE = "4-1";        
    }
}
