using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Ixvoto.Common;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Identifies a kind of resource of a device: a type code, optionally an instance and an index.
    /// Its text form is "TypeCode[#Tiebreaker][:Instance][-Index]", e.g. "TMP:2-1"; the ':' and
    /// '-' parts are those the driver generator splits a type code candidate on.
    /// </summary>
    public class ResourceId : IEquatable<ResourceId>
    {
        private const char TIEBREAKER_SEPARATOR = '#';
        private const char INSTANCE_SEPARATOR = ':';
        private const char INDEX_SEPARATOR = '-';
        private const char SET_SEPARATOR = ';';

        public ResourceId(string typeCode) : this(typeCode, null, null)
        {
        }

        public ResourceId(string typeCode, TypeCodeIndex index) : this(typeCode, null, index)
        {
        }

        public ResourceId(string typeCode, int? instance, TypeCodeIndex index)
        {
            TypeCode = typeCode;
            Instance = instance;
            Index = index;
        }

        #region Properties
        public string TypeCode { get; set; }

        /// <summary>
        /// Distinguishes resources whose type code would otherwise be the same.
        /// </summary>
        public int? Tiebreaker { get; set; }

        public int? Instance { get; set; }

        public TypeCodeIndex Index { get; set; }
        #endregion

        #region Text form
        public override string ToString()
        {
            StringBuilder text = new StringBuilder(TypeCode);
            if (Tiebreaker.HasValue) text.Append(TIEBREAKER_SEPARATOR).Append(Tiebreaker.Value);
            if (Instance.HasValue) text.Append(INSTANCE_SEPARATOR).Append(Instance.Value);
            if (Index != null) text.Append(INDEX_SEPARATOR).Append(Index.Value);
            return text.ToString();
        }

        /// <summary>
        /// Reads the text form written by ToString; throws FormatException on a non-numeric
        /// tiebreaker or instance.
        /// </summary>
        public static ResourceId Parse(string text)
        {
            string[] parts = text.Trim().Split(new[] { INDEX_SEPARATOR }, 2);
            TypeCodeIndex index = parts.Length > 1 ? new TypeCodeIndex(parts[1]) : null;
            parts = parts[0].Split(new[] { INSTANCE_SEPARATOR }, 2);
            int? instance = parts.Length > 1 ? int.Parse(parts[1]) : (int?)null;
            parts = parts[0].Split(new[] { TIEBREAKER_SEPARATOR }, 2);
            return new ResourceId(parts[0], instance, index) { Tiebreaker = parts.Length > 1 ? int.Parse(parts[1]) : (int?)null };
        }

        /// <summary>
        /// The ids' text forms separated by ';'.
        /// </summary>
        public static string SerializeSet(Set<ResourceId> ids)
        {
            return string.Join(SET_SEPARATOR.ToString(), ids.Select(id => id.ToString()).ToArray());
        }

        public static Set<ResourceId> DeserializeSet(string text)
        {
            return new Set<ResourceId>(text.Split(new[] { SET_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries).Select(Parse));
        }
        #endregion

        #region Equality
        /// <summary>
        /// Two ids are equal when their text forms are.
        /// </summary>
        public bool Equals(ResourceId other)
        {
            return !ReferenceEquals(other, null) && ToString() == other.ToString();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ResourceId);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
        #endregion
    }
}
