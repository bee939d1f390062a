/*
 * Layout image states use None=0, Off=1, On=2, an ordering that differs from RVD ImageStatus.
 */
namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.DTOs
{
    public enum LayoutImageStatus
    {
        None,
        Off,
        On
    }
}
