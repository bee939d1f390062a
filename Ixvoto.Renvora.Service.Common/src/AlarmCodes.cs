/*
 * Enumerates alarm codes; its single member has the fixed value 1637.
 */
namespace Ixvoto.Renvora.Service.Common
{
    public enum AlarmCodes
    {
        NoLinkCode=1637
    }
}
