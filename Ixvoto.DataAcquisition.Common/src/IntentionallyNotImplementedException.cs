using System;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// This class signals a function which has been introduced in an interface but is not required to be implemented (either for safety or because of legacy).
    /// </summary>
    public class IntentionallyNotImplementedException : NotImplementedException
    {
    }
}
