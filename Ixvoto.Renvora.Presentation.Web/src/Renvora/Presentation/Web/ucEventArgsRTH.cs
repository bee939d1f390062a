using System;

namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// Carries the real-time table choices to the handler that fills the grids; kept in session as
    /// the user's last choice.
    /// </summary>
    [Serializable]
    public class ucEventArgsRTH : EventArgs
    {
        public ucEventArgsParamsRTH eargs;

        public ucEventArgsRTH(ucEventArgsParamsRTH eargs)
        {
            this.eargs = eargs;
        }
    }
}
