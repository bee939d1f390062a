using System;
using System.Collections.Generic;
using System.Globalization;

using Ixvoto.Common;

namespace Ixvoto.BusinessObjects.Settings.GenericSettings
{
    /// <summary>
    /// A setting of type T with its default value and the rules a value must keep: an optional
    /// minimum and maximum and, when any are given, the allowed values. A value that breaks a rule
    /// is refused and the setting keeps the value it had (at first, its default).
    /// </summary>
    public class GenericSetting<T> : AbstractGenericSetting
    {
        #region private fields
        private readonly List<T> _allowedValues = new List<T>();
        private readonly Func<string, T> _deserializer;
        private T _value;
        private T _minimum;
        private T _maximum;
        private bool _hasMinimum;
        private bool _hasMaximum;
        #endregion private fields

        public GenericSetting(string key, T defaultValue, Func<string, T> deserializer) : base(key)
        {
            _deserializer = deserializer;
            DefaultValue = defaultValue;
            _value = defaultValue;
        }

        #region public properties
        public T DefaultValue { get; private set; }

        /// <summary>
        /// Setting a value checks it against the rules and writes it to storage.
        /// </summary>
        public T Value
        {
            get { return _value; }
            set
            {
                Check(value);
                _value = value;
                Ixvoto.BusinessObjects.GenericSettings.Persister.SaveGenericSetting(Key, SerializedValue);
            }
        }

        public T Minimum
        {
            get { return _minimum; }
            set { _minimum = value; _hasMinimum = true; }
        }

        public T Maximum
        {
            get { return _maximum; }
            set { _maximum = value; _hasMaximum = true; }
        }

        /// <summary>
        /// When not empty, the only values the setting accepts.
        /// </summary>
        public ICollection<T> AllowedValues { get { return _allowedValues; } }

        /// <summary>
        /// Checks that depend on other settings, each giving a localized message for a value it
        /// refuses.
        /// </summary>
        public List<GenericSettingValidator<T>> Validators { get; set; }

        /// <summary>
        /// Writes the stored text form; without one the invariant text of the value is stored.
        /// </summary>
        public Func<T, string> Serializer { get; set; }

        public override string SerializedValue
        {
            get { return Serializer != null ? Serializer(_value) : Convert.ToString(_value, CultureInfo.InvariantCulture); }
        }
        #endregion public properties

        #region public methods
        /// <summary>
        /// Reads a stored text. Text that does not parse, or a value that breaks a rule, throws and
        /// leaves the current value; the value read is not written back to storage.
        /// </summary>
        [MemberLabel(Ixvoto.BusinessObjects.GenericSettings.FromStringMethodLabel)]
        public void FromString(string text)
        {
            T value = _deserializer(text);
            Check(value);
            _value = value;
        }

        public static implicit operator T(GenericSetting<T> setting)
        {
            return setting.Value;
        }
        #endregion public methods

        #region private methods
        private void Check(T value)
        {
            IComparer<T> comparer = Comparer<T>.Default;
            if (_hasMinimum && comparer.Compare(value, _minimum) < 0)
                throw new ArgumentOutOfRangeException("value", value, string.Format("{0} is lower than the minimum {1}.", Key, _minimum));
            if (_hasMaximum && comparer.Compare(value, _maximum) > 0)
                throw new ArgumentOutOfRangeException("value", value, string.Format("{0} is higher than the maximum {1}.", Key, _maximum));
            if (_allowedValues.Count > 0 && !_allowedValues.Contains(value))
                throw new ArgumentOutOfRangeException("value", value, string.Format("{0} is not an allowed value of {1}.", value, Key));
        }
        #endregion private methods
    }
}
