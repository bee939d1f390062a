using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Support
{
    /// <summary>
    /// Associa un nome alle proprietà di un parametro
    /// </summary>
    internal class NamedParameter
    {
        #region Private members

        /// <summary>
        /// Nome del parametro
        /// </summary>
        private string cName;

        /// <summary>
        /// Proprietà del parametro
        /// </summary>
        private ParameterProperties cProperties;

        #endregion

        #region Construction

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="aName">Nome del parametro</param>
        /// <param name="aProperties">Proprietà del parametro</param>
        public NamedParameter(string aName, ParameterProperties aProperties)
        {
            // The name and properties are fixed once built; neither has a setter.
            this.cName = aName;
            this.cProperties = aProperties;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Recupera il nome del parametro
        /// </summary>
        public string Name
        {
            // Returned as given to the constructor, including null.
            get { return this.cName; }
        }

        /// <summary>
        /// Recupera le proprietà del parametro
        /// </summary>
        public ParameterProperties Properties
        {
            // Returns the same reference passed in, so changes made through it are seen by every
            // holder.
            get { return this.cProperties; }
        }

        #endregion
    }
}
