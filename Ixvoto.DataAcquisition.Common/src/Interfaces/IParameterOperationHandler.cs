using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Interface handling the asynchronous execution and post execution results of a <see cref="IDaDevice"/> 's parameter operations
    /// </summary>
    public interface IParameterOperationHandler
    {
        /// <summary>
        /// Gets the operation id of this handler
        /// </summary>
        /// <value>The operation id.</value>
        int OperationID { get; }

        /// <summary>
        /// Gets the reading level of this handler
        /// </summary>
        /// <value>The reading level.</value>
        int ReadingLevel { get; }

        /// <summary>
        /// Gets the writing level of this handler
        /// </summary>
        /// <value>The writing level.</value>
        int WritingLevel { get; }

        /// <summary>
        /// Returns the parameters for the device
        /// </summary>
        /// <param name="parameterGroupFilter">The parameter group filter.</param>
        /// <returns>
        /// Returns the list of all the parameter which are on or bellow the current reading level
        /// </returns>
        IList<IDaParameter> GetParameters(string parameterGroupFilter);
        
        /// <summary>
        /// Gets the parameter groups.
        /// </summary>
        /// <returns>Returns the list of available parameter groups</returns>
        IList<string> GetParameterGroups();

        /// <summary>
        /// Starts to read values of the parameters asynchronously and notifies <seealso cref="ReadingTerminated"/> the events when all the 
        /// parameters have been acquired
        /// </summary>
        /// <param name="parametersToBeRetrieved">The parameters to be retrieved.</param>
        /// <param name="includeReferenced">The include referenced.</param>
        void StartValuesAcquisition(List<uint> parametersToBeRetrieved, bool includeReferenced);
        
        /// <summary>
        /// Starts to write values of the parameters asynchronously and notifies <seealso cref="WritingTerminated"/> event when all the
        /// parameters have been written.
        /// </summary>
        /// <param name="dataValues">The data values.</param>
        void StartValuesWriting(IDictionary<uint, IDataValue> dataValues);

        /// <summary>
        /// Occurs when is endent to a client that the parameters have been read. This event shall typically be raised by the driver. 
        /// </summary>
        event EventHandler<ParametersReadingEventArgs> ReadingTerminated;
        
        /// <summary>
        /// Occurs when is endent to a client that the parameters have been written. This event shall typically be raised by the driver. 
        /// </summary>
        event EventHandler<ParametersWritingEventArgs> WritingTerminated;
    }
}
