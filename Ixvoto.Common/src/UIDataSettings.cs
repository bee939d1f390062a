using System;
using System.Collections.Generic;

namespace Ixvoto.Common
{
    /// <summary>
    /// Un contenitore per informazioni, chiave valore, trasmesse dal livello
    /// applicativo a livello di presentazione affinchè questo sia in grado di visualizzare
    /// tutti i dati in suo possesso. 
    /// </summary>
    public class UIDataSettings
    {
        /// <summary>
        /// Stays null until Values is first read, so an instance whose Values is never touched
        /// holds no dictionary.
        /// </summary>
        protected Dictionary<int, String> _values = null;

        public Dictionary<int, String> Values
        {
            get 
            {
                // Creates the dictionary on first access, so callers never get null even when a
                // subclass sets it to null.
                if (_values == null)
                {
                    _values = new Dictionary<int, string>();
                }

                return _values;
            }
            protected set { _values = value; }
        }

        public UIDataSettings()
        {
        }
    }
}
