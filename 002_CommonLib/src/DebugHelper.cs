/*
 * StackHas reports whether the current stack trace text contains any argument's ToString value as
 * a substring. It returns false for no arguments and throws NullReferenceException when an
 * argument is null.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.ExceptionServices;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Localization;
using CommonLib.Configuration;
using CommonLib.DataTransferObject;
using CommonLib.Interface;

namespace CommonLib {
  public class DebugHelper {
    public static bool StackHas(params object[] aArgs) {
      string st = Environment.StackTrace;
      foreach (object wArg in aArgs) {
        if (st.Contains(wArg.ToString())) return true;
      }
      return false;
    }
  }
}
