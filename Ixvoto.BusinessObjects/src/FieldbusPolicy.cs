/*
 * Holds a fieldbus communication policy as four integers (Timeout, InterpollingTime, Retries,
 * NoLinkLimit) in a struct whose private setters raise PropertyChanged only when a value actually
 * changes. Values are set only through the constructor, so instances come from the constructor,
 * Deserialize, None, or the lazily built MapSettingsPolicy table that converts each
 * GenericSettings preset. Serialize and Deserialize use one field order, so a policy round-trips
 * through text. MostSimilarSettings maps a policy back to a preset by comparing its Timeout
 * against preset timeouts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Ixvoto.Common;

namespace Ixvoto.BusinessObjects
{
    public struct FieldbusPolicy : IEquatable<FieldbusPolicy>, INotifyPropertyChanged
    {
        public static bool operator ==(FieldbusPolicy a, FieldbusPolicy b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(FieldbusPolicy a, FieldbusPolicy b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Has the same all-zero values as default(FieldbusPolicy) and is assigned in the static
        /// constructor.
        /// </summary>
        public static readonly FieldbusPolicy None;
        private PropertyChangedEventHandler _propertyChanged;
        private static Dictionary<FieldBusCommunicationSettings, FieldbusPolicy> _mapSettingsPolicy;

        public static Dictionary<FieldBusCommunicationSettings, FieldbusPolicy> MapSettingsPolicy
        {
            get
            {
                // Built on first access and reused afterwards; each entry converts a
                // GenericSettings preset to FieldbusPolicy with an explicit cast.
                return _mapSettingsPolicy ?? (_mapSettingsPolicy = new Dictionary<FieldBusCommunicationSettings, FieldbusPolicy>
                {
                    {FieldBusCommunicationSettings.BusAdapter, (FieldbusPolicy) GenericSettings.BusAdapter},
                    {FieldBusCommunicationSettings.LanAdapter, (FieldbusPolicy) GenericSettings.LanAdapter},
                    {FieldBusCommunicationSettings.LanAdapterWiFi, (FieldbusPolicy) GenericSettings.LanAdapterWiFi},
                    {FieldBusCommunicationSettings.LanAdapterWithRadio, (FieldbusPolicy) GenericSettings.LanAdapterWithRadio},
                    {FieldBusCommunicationSettings.RadioAdapter, (FieldbusPolicy) GenericSettings.RadioAdapter},
                    {FieldBusCommunicationSettings.SmartAdapter, (FieldbusPolicy) GenericSettings.SmartAdapter},
                    {FieldBusCommunicationSettings.ModbusTcpAdapter, (FieldbusPolicy) GenericSettings.ModbusTcpAdapter},
                });
            }
        }

        /// <summary>
        /// The call to this() zero-initializes every field first, which C# requires of a struct
        /// before its property setters can run. No handler is attached yet, so the setters raise no
        /// events here.
        /// </summary>
        public FieldbusPolicy(int timeout, int interpollingTime, int retries, int noLinkLimit) : this()
        {
            Timeout = timeout;
            InterpollingTime = interpollingTime;
            Retries = retries;
            NoLinkLimit = noLinkLimit;
        }

        private int _interpollingTime;

        public int InterpollingTime
        {
            get { return _interpollingTime; }
            private set
            {
                // Compares before assigning so that PropertyChanged fires only on a real change;
                // every setter below follows the same pattern.
                var changed = (_interpollingTime != value);
                _interpollingTime = value;
                if (changed) OnChanged("InterpollingTime");
            }
        }

        /// <summary>
        /// Tests Timeout against preset timeouts from the largest band down, returns the first
        /// match and falls back to BusAdapter. Only Timeout is considered, and LanAdapterWiFi is
        /// never returned. The first two checks use &gt;= and the rest use &gt;, so a Timeout
        /// exactly equal to the LanAdapterWithRadio timeout maps to LanAdapterWithRadio, while one
        /// equal to the RadioAdapter timeout falls through to the later checks.
        /// </summary>
        public FieldBusCommunicationSettings MostSimilarSettings
        {
            get
            {
                if (Timeout >= GenericSettings.LanAdapterWithRadio.Value.Timeout)
                    return FieldBusCommunicationSettings.LanAdapterWithRadio;

                if (Timeout >= Math.Min(GenericSettings.LanAdapterWithRadio.Value.Timeout, GenericSettings.LanAdapter.Value.Timeout))
                    return FieldBusCommunicationSettings.LanAdapter;

                if (Timeout > GenericSettings.RadioAdapter.Value.Timeout)
                    return FieldBusCommunicationSettings.RadioAdapter;

                if (Timeout > GenericSettings.SmartAdapter.Value.Timeout)
                    return FieldBusCommunicationSettings.SmartAdapter;

                if (Timeout > GenericSettings.ModbusTcpAdapter.Value.Timeout)
                    return FieldBusCommunicationSettings.ModbusTcpAdapter;

                return FieldBusCommunicationSettings.BusAdapter;
            }
        }

        private int _noLinkLimit;

        public int NoLinkLimit
        {
            get { return _noLinkLimit; }
            private set
            {
                var changed = (_noLinkLimit != value);
                _noLinkLimit = value;
                if (changed) OnChanged("NoLinkLimit");
            }
        }

        private int _retries;

        public int Retries
        {
            get { return _retries; }
            private set
            {
                var changed = (_retries != value);
                _retries = value;
                if (changed) OnChanged("Retries");
            }
        }

        private int _timeout;

        public int Timeout
        {
            get { return _timeout; }
            private set
            {
                var changed = (_timeout != value);
                _timeout = value;
                if (changed) OnChanged("Timeout");
            }
        }

        /// <summary>
        /// Only a boxed FieldbusPolicy can be equal; any other type, or null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FieldbusPolicy)
                return Equals((FieldbusPolicy) obj);

            return false;
        }

        /// <summary>
        /// Packs Retries, Timeout and InterpollingTime into one int by shifting. For example,
        /// Retries 3, Timeout 100 and InterpollingTime 0 give 3 + 25600 = 25603. NoLinkLimit is
        /// left out, as in Equals, so equal policies hash alike. Large values wrap around in an
        /// unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = Retries;
            hash += (Timeout << 8);
            hash += (InterpollingTime << 16);

            return hash;
        }

        /// <summary>
        /// Optional parts are omitted when zero. Timeout 500, InterpollingTime 20, Retries 3 and
        /// NoLinkLimit 0 give "500ms (20 i.p.) [x3]", and NoLinkLimit 5 appends " [nolink 5]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}ms{1} [x{2}]{3}",
                                 Timeout,
                                 InterpollingTime > 0 ? string.Format(" ({0} i.p.)", InterpollingTime) : "",
                                 Retries,
                                 NoLinkLimit > 0 ? string.Format(" [nolink {0}]", NoLinkLimit) : ""
                );
        }

        /// <summary>
        /// NoLinkLimit is not compared, so two policies that differ only in it are equal; == and !=
        /// follow this result.
        /// </summary>
        public bool Equals(FieldbusPolicy other)
        {
            var equals = true;
            equals &= Timeout == other.Timeout;
            equals &= InterpollingTime == other.InterpollingTime;
            equals &= Retries == other.Retries;

            return equals;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Reads the values in the order Serialize writes them. At least four are needed, and any
        /// beyond the fourth are ignored.
        /// </summary>
        internal static FieldbusPolicy Deserialize(string text)
        {
            var values = FromString.Int32Array(text);
            return new FieldbusPolicy(values[0], values[1], values[2], values[3]);
        }

        internal static string Serialize(FieldbusPolicy policy)
        {
            var values = new[] {policy.Timeout, policy.InterpollingTime, policy.Retries, policy.NoLinkLimit};
            return Ixvoto.Common.ToString.Int32Array(values);
        }

        static FieldbusPolicy()
        {
            None = new FieldbusPolicy(0, 0, 0, 0);
        }

        /// <summary>
        /// Passes this as the sender, which boxes a copy of the struct, so a handler sees the
        /// values as they were at the moment of the change.
        /// </summary>
        private void OnChanged(string propertyName)
        {
            if (_propertyChanged == null) return;
            _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
