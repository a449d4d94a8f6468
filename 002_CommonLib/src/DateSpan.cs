/*
 * Holds a start and an end DateTime as one settable pair. Both default to DateTime.MinValue, and
 * the constructor sets them as given, with no check that the start comes first.
 */
using CommonLib.Configuration;
using CommonLib.DataTransferObject;
using CommonLib.Interface;
using Localization;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization.Formatters.Binary;
namespace CommonLib {
  public class DateSpan {
    private DateTime mStartDate = new DateTime();
    private DateTime mEndDate = new DateTime();
    public DateTime StartDate {
      get { return mStartDate; }
      set { mStartDate = value; }
    }
    public DateTime EndDate {
      get { return mEndDate; }
      set { mEndDate = value; }
    }
    public DateSpan(DateTime aStartDate, DateTime aEndDate) {
      mStartDate = aStartDate; mEndDate = aEndDate;
    }
  }
}
