using System;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Delegate used for remote functions (in a callback fashion)
    /// </summary>
    /// <param name="data">Data to be decoded.</param>
    /// <returns>Local configuration messages.</returns>
    public delegate byte[] DamRemoteDecoder(ChainOfArrays<byte> data);

    /// <summary>
    ///  Delegate used for remote functions (in a callback fashion)
    /// </summary>
    /// <param name="data">local configuration messages </param>
    /// <returns>a remote messages</returns>
    public delegate byte[] DamRemoteEncoder(byte[] data);
}
