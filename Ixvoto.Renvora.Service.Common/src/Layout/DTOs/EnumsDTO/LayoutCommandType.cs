namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.EnumsDTO
{
    /// <summary>
    /// The commands an object of the runtime layout page (Layout02) runs on its devices, by the
    /// object's function code less one: none, a link, the parameter table, then the plain network
    /// commands (up to BOOSTER_OFF, value 12) and the extended ones.
    /// </summary>
    public enum LayoutCommandType
    {
        NONE,
        LINK,
        PARAMETERS,
        ON_NET1,
        ON_NET2,
        ON_NET3,
        ON_NET4,
        ON_NET5,
        OFF_NET1,
        OFF_NET2,
        OFF_NET3,
        BOOSTER_ON,
        BOOSTER_OFF,
        GAS_SAVER_ON_NET1,
        GAS_SAVER_ON_NET2,
        GAS_SAVER_ON_NET3,
        GAS_SAVER_ON_NET4,
        GAS_SAVER_ON_NET5,
        GAS_SAVER_ON_NET6,
        GAS_SAVER_OFF_NET1,
        GAS_SAVER_OFF_NET2,
        FORCED_BOILER_ON_NET1,
        RELAY_ON,
        RELAY_OFF,
        RELAY_MAN,
        THREE_WAYS_VALVE_DHW,
        THREE_WAYS_VALVE_HEATING,
        THREE_WAYS_VALVE_SUM,
        WATER_WATER_ON_NET1,
        WATER_WATER_OFF_NET1,
        WATER_ENERGY_ON_NET2,
        WATER_ENERGY_OFF_NET2,
        ENERGY_ON_NET2,
        ENERGY_OFF_NET2,
        WATER_ENERGY_RESET,
        WATER_ENERGY_ON_NET3,
        WATER_ENERGY_OFF_NET3,
        WATER_ENERGY_ON_NET4,
        ENERGY_RESET,
        GET_TARIFF_BDG_A,
        GET_TARIFF_BDG_B,
        GET_TARIFF_BDG_C,
        GET_TARIFF_BDG_D,
        GET_TARIFF_BDG_E,
        GET_TARIFF_BDG_F,
        GET_TARIFF_BDG_G,
        GET_TARIGG_BDG_F,
        GET_TARIGG_BDG_G,
        GET_TARIGG_BDG_H,
        GET_TARIGG_BDG_I
    }
}
