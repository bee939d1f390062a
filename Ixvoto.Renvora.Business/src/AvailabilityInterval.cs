/*
 * Holds the start and stop dates of one availability interval. The ID is fixed when internal code
 * constructs the object, while both dates can be set and read freely, with no check that the start
 * comes before the stop.
 */
using System;
using Ixvoto.BusinessObjects;
using System.Data.SqlClient;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business
{
    public class AvailabilityInterval : IAvailabilityInterval
    {
        #region Instance Variables

        int _id;
        DateTime _startDate;
        DateTime _stopDate;

        #endregion


        /// <summary>
        /// Only the ID is set; both dates stay at default(DateTime) until they are assigned.
        /// </summary>
        internal AvailabilityInterval(int availabilityIntervalID)
        {
            _id = availabilityIntervalID;
        }

        #region IAvailabilityInterval - Implementation

        public int ID
        {
            get
            {
                return _id;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
            }
        }

        public DateTime StopDate
        {
            get
            {
                return _stopDate;
            }
            set
            {
                _stopDate = value;
            }
        }

        #endregion
    }

}
