using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface encapsulating the RVD operation handler
    /// </summary>
    public interface IRVDHandler
    {
        /// <summary>
        /// Starts the RVD task for a given DataAcquisition device.
        /// </summary>
        /// <param name="imagesRootFolder">The root folder which contains the graphic items
        /// referenced in the RVD tables model.</param>
        /// <returns>If not null, returns RVD layout indicating device button and graphic item
        /// as defined in the RVD table model.</returns>
        IRVDLayout Start(string imagesRootFolder);

        /// <summary>
        /// Stops the RVD task.
        /// </summary>
        void Stop();


        /// <summary>
        /// Clicks the given key code.
        /// </summary>
        /// <param name="functionCode">The function code.</param>
        void Click(int functionCode);

        /// <summary>
        /// Downs the given key code.
        /// </summary>
        /// <param name="functionCode">The function code.</param>
        void Down(int functionCode);
        
        /// <summary>
        /// Gets the display status.
        /// </summary>
        /// <returns>Returns the RVDGraphicItem statuses as defined by the RVD table model.</returns>
        List<IRVDGraphicItemStatus> GetDisplayStatus();
    }
}
