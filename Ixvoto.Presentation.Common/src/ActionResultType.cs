/*
 * Action outcome kinds; None is first, so it is the default value.
 */
namespace Ixvoto.Presentation.Common
{
    public enum ActionResultType { None, Success, Error, Warning };
}
