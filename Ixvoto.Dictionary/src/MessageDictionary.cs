namespace Ixvoto.Dictionary
{
    /// <summary>
    /// Messages of the pages' module by group; they have no number in the code and take numbers of
    /// their own from 30221 on.
    /// </summary>
    public static class MessageDictionary
    {
        public enum Lists
        {
            AlarmClasses = 30221
        }
    }
}
