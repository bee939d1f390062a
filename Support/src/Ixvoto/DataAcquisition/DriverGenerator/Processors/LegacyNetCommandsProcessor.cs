namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    #region

    using Ixvoto.DataAcquisition.Common;
    using Engine.Drivers;

    #endregion // Using

    /// <summary>
    /// Driver processor for Net commands
    /// </summary>
    public class LegacyNetCommandsProcessor : NetCommandsProcessor
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyNetCommandsProcessor" /> class.
        /// </summary>
        /// <param name="writeCollection">The write collection.</param>
        public LegacyNetCommandsProcessor(SerializableDictionary<string, WriteSpecification> writeCollection)
            : base(writeCollection)
        {
        }

        #endregion // Constructor

        #region Protected Properties

        /// <summary>
        /// Gets the main name of the sheet.
        /// </summary>
        /// <value>The main name of the sheet.</value>
        protected override string MainSheetName
        {
            get
            {
                // Legacy drivers keep their Net commands in the DataModel sheet rather than the
                // sheet used by the base processor.
                return "DataModel";
            }
        }

        #endregion // Protected Properties
    }
}
