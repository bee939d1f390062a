/*
 * Holds an interval id with start and stop dates that callers may change; the dates start at fixed
 * defaults, midnight on 1 January 2000 and 31 December 2000.
 */
using System;
using Ixvoto.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Enums;
using Ixvoto.Renvora.Persistence;

namespace Ixvoto.Renvora.Business {
  public class ResponsivityPeriodInterval : IResponsivityPeriodInterval {
    static readonly DateTime LEGACY_FROM_DATE = new DateTime(2000, 1, 1, 0, 0, 0);
    static readonly DateTime LEGACY_TO_DATE = new DateTime(2000, 12, 31, 0, 0, 0);

    private int _id;
    private DateTime _startDate;
    private DateTime _stopDate;

    /// <summary>
    /// Only the id comes from the caller, and the dates keep their defaults until set. Nothing here
    /// checks that StartDate comes before StopDate.
    /// </summary>
    internal ResponsivityPeriodInterval(int responsivityPeriodIntervalID) {
      _id = responsivityPeriodIntervalID;
      _startDate = LEGACY_FROM_DATE;
      _stopDate = LEGACY_TO_DATE;
    }

    #region IResponsivityPeriodInterval Members

    public int ID {
      get { return _id; }
    }

    public DateTime StartDate {
      get { return _startDate; }
      set { _startDate = value; }
    }

    public DateTime StopDate {
      get { return _stopDate; }
      set { _stopDate = value; }
    }

    #endregion
  }
}
