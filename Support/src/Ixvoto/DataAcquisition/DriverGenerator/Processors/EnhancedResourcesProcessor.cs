/*
 * Reuses every resource-processing step of ResourcesProcessor and only changes the main sheet to
 * the one named by the MODBUS_COMMAND translator resource; cross-reference errors from that base
 * class are tagged with this sheet name.
 */
using System;

using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class EnhancedResourcesProcessor :
        ResourcesProcessor
    {

        protected
        override
        String
        MainSheetName
        {
            get
            {
                return P0435TranslatorResources.MODBUS_COMMAND;
            }
        }
    }
}
