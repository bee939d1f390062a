/*
 * Lists layout object kinds, numbered implicitly from none=0. Obsolete members still hold their
 * slots, so parameter_table stays 14 and shape stays 16.
 */
using System;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs
{
    public enum ObjectTypeDTO
    {
        none,
        analog_bar,
        text_value,
        text_label,
        pict_dynamic,
        pict_static,
        button,
        text_link,
        /// <summary>
        /// Obsolete without an error flag only warns at use, so removing any member would renumber
        /// the later ones.
        /// </summary>
        [Obsolete]
        graph,
        [Obsolete]
        table,
        [Obsolete]
        label_dynamic,
        [Obsolete]
        avi_static,
        [Obsolete]
        avi_dynamic,
        [Obsolete]
        panel_static,
        parameter_table,
        [Obsolete]
        alarm_table,
        [Obsolete]
        shape,
    }
}
