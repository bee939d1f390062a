using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.DriverGenerator {
    /// <summary>
    /// The sections of one ini file, found by name without regard to case.
    /// </summary>
    public class IniFile {
        private readonly Dictionary<String, IniSection> sections = new Dictionary<String, IniSection>(StringComparer.OrdinalIgnoreCase);

        // Null when the file has no section of that name.
        public IniSection GetSection(String name) {
            IniSection section;
            return this.sections.TryGetValue(name, out section) ? section : null;
        }

        // A repeated header continues the section already read.
        internal IniSection AddSection(String name) {
            IniSection section = this.GetSection(name);
            if (section == null) {
                section = new IniSection();
                this.sections[name] = section;
            }
            return section;
        }
    }
}
