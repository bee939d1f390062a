using System;
using System.Collections.Generic;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Defines the basic driver file interface.
    /// </summary>
    public interface IDriverFileInfo
    {
        /// <summary>
        /// Gets the ID of the driver file.
        /// Returns null if the file is not a driver.
        /// </summary>
        /// <value>The nullable ID of the driver file.</value>
        Guid? Id { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IDriverFileInfo"/> is a driver file.
        /// </summary>
        /// <value><c>true</c> if it is a driver; otherwise, <c>false</c>.</value>
        bool IsItADriver { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IDriverFileInfo"/> is in use.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if it is in use; otherwise, <c>false</c>.
        /// </value>
        bool IsItInUse { get; }

        /// <summary>
        /// Gets the all models supported contained in this <see cref="IDriverFileInfo"/>.
        /// </summary>
        /// <value>The models.</value>
        List<string> Models { get; }

        /// <summary>
        /// Gets the network protocol.
        /// </summary>
        /// <value>The network protocol.</value>
        NetworkProtocol? NetworkProtocol { get; }

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>The path.</value>
        string Path { get; }
    }

}
