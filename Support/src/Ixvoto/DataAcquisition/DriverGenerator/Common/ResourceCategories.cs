/*
 * Builds a fixed four-entry table that pairs marker strings with resource categories, where the
 * marker text is looked up by P0435Translator for the given version. The entries map the door,
 * fan, compressor and defrost markers, in that order.
 */
using System.Text;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
  public static class ResourceCategories
  {
    public static MapItem<string, ResourceCategory>[] GetMap(P0435Version version)
    {
      // The array size matches the four assignments below, so adding a marker means growing it;
      // each key is whatever text the translator returns for this version.
      MapItem<string, ResourceCategory>[] o = new MapItem<string, ResourceCategory>[4];
      o[0] = new MapItem<string, ResourceCategory>(P0435Translator.GetString(P0435Functions.STRING_4_DOOR_MARKER, version), ResourceCategory.HumanInterfaceDevice);
      o[1] = new MapItem<string, ResourceCategory>(P0435Translator.GetString(P0435Functions.STRING_4_FAN_MARKER, version), ResourceCategory.GeneralPurpouseAO);
      o[2] = new MapItem<string, ResourceCategory>(P0435Translator.GetString(P0435Functions.STRING_4_COMPRESSOR_MARKER, version), ResourceCategory.GeneralPurpouseDO);
      o[3] = new MapItem<string, ResourceCategory>(P0435Translator.GetString(P0435Functions.STRING_4_DEFROST_MARKER, version), ResourceCategory.GeneralPurpouseHO);
      return o;
    }
  }
}
