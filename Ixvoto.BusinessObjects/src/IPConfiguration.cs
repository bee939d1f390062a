/*
 * Converts the network card's address configuration to and from one line of text. Serialize joins
 * the seven values in a fixed order with '|', writing the flags culture-invariantly. Deserialize
 * splits that text and reads the fields back by position in the same order, so the order in both
 * methods must change together.
 */
using System;
using System.Globalization;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Address configuration of the network card, stored as seven '|'-separated fields:
    /// DHCP flag, address, mask, gateway, automatic-DNS flag, primary DNS, secondary DNS.
    /// </summary>
    public sealed class IPConfiguration
    {
        private const char Separator = '|';
        private const int FieldCount = 7;

        public bool IsDhcpEnabled { get; private set; }
        public string Address { get; private set; }
        public string SubnetMask { get; private set; }
        public string Gateway { get; private set; }
        public bool IsDnsAutomatic { get; private set; }
        public string PrimaryDns { get; private set; }
        public string SecondaryDns { get; private set; }

        /// <summary>
        /// Throws when the text has not seven fields or a flag is not a boolean.
        /// </summary>
        public static IPConfiguration Deserialize(string text)
        {
            // Split keeps empty fields, so "True||||True||" still yields seven fields, with empty
            // strings for the addresses.
            string[] fields = text.Split(Separator);
            // Only exactly seven fields are accepted: six or eight throw rather than shift values
            // into the wrong properties.
            if (fields.Length != FieldCount)
                throw new FormatException(string.Format("An IP configuration has {0} '{1}'-separated fields: {2}", FieldCount, Separator, text));
            return new IPConfiguration
                   {
                       IsDhcpEnabled = bool.Parse(fields[0]),
                       Address = fields[1],
                       SubnetMask = fields[2],
                       Gateway = fields[3],
                       IsDnsAutomatic = bool.Parse(fields[4]),
                       PrimaryDns = fields[5],
                       SecondaryDns = fields[6]
                   };
        }

        public static string Serialize(IPConfiguration configuration)
        {
            // A null address or DNS server joins as an empty field, so it comes back from
            // Deserialize as an empty string, not null.
            return string.Join(Separator.ToString(), new[]
                                                     {
                                                         configuration.IsDhcpEnabled.ToString(CultureInfo.InvariantCulture), configuration.Address, configuration.SubnetMask, configuration.Gateway,
                                                         configuration.IsDnsAutomatic.ToString(CultureInfo.InvariantCulture), configuration.PrimaryDns, configuration.SecondaryDns
                                                     });
        }
    }
}
