/*
 * Shared static state for GenericSettings: the patterns that sort lines of the forced-settings
 * file, the lock around the persister, and the lazily created registry of settings.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Ixvoto.BusinessObjects
{
    public static partial class GenericSettings
    {
        #region private fields
        /// <summary>
        /// Lines whose first character is an asterisk count as comments.
        /// </summary>
        private static readonly Regex CommentRegex = new Regex(@"^\*.*$");
        private static readonly Regex LineRegex = new Regex(@"^.*:.*$");
        private static readonly object PersisterSynchronization = new object();
        #endregion private fields

        #region private properties
        private const BindingFlags SearchingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static IGenericSettingsPersister _persister;
        private static List<AbstractGenericSetting> _public;

        /// <summary>
        /// Created on first read, so callers never get null.
        /// </summary>
        private static List<AbstractGenericSetting> Internal { get { return _public ?? (_public = new List<AbstractGenericSetting>()); } }
        #endregion private properties
    }
}
