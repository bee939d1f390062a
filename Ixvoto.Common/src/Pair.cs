/*
 * Holds two values of any types; both stay settable after construction, so a pair can be changed
 * in place.
 */
namespace Ixvoto.Common
{
    /// <summary>
    /// Two values kept together.
    /// </summary>
    public class Pair<TFirst, TSecond>
    {
        public Pair(TFirst firstItem, TSecond secondItem)
        {
            FirstItem = firstItem;
            SecondItem = secondItem;
        }

        public TFirst FirstItem { get; set; }

        public TSecond SecondItem { get; set; }
    }
}
