using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Returned by IRVDHandler.Start: the background, buttons and graphic items to draw, with blink
    /// and key-press timings in GeneralInfo.
    /// </summary>
    public interface IRVDLayout
    {
        /// <summary>
        /// Gets the general info.
        /// </summary>
        /// <value>The general info.</value>
        IRVDGeneralInfo GeneralInfo { get; }
        
        /// <summary>
        /// Gets the background.
        /// </summary>
        /// <value>The background.</value>
        IRVDBackground Background { get; }

        /// <summary>
        /// Gets the buttons.
        /// </summary>
        /// <value>The buttons.</value>
        List<IRVDButton> Buttons { get; }

        /// <summary>
        /// Gets the graphic items.
        /// </summary>
        /// <value>The graphic items.</value>
        List<IRVDGraphicItem> GraphicItems { get; }
    }
}
