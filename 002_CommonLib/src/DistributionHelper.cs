/*
 * Defines a fixed set of DistributionMethod instances, each holding a display name. Each private
 * constructor call also adds its name to a shared static list, so both getValidDistributionMethods
 * methods return the names in declaration order. The list must be declared before the instances,
 * because static fields initialize in textual order. Callers get the live list itself, not a copy.
 */
using System;
using System.Collections.Generic;

namespace CommonLib {
  public class DistributionHelper {
    public class DistributionMethod {
      private static List<string> sDistributionMethods = new List<string>();
      private string mMethodName;

      public static DistributionMethod UsePreferredDeliveryMethod = new DistributionMethod("Use Preferred Delivery");
      public static DistributionMethod RALBETOLink = new DistributionMethod("RALBETO Link");
      public static DistributionMethod EmailLink = new DistributionMethod("Email Link");
      public static DistributionMethod PrintAndRALBETOLink = new DistributionMethod("Print and RALBETO Link");
      public static DistributionMethod PrintAndEmailLink = new DistributionMethod("Print and Email Link");
      public static DistributionMethod Print = new DistributionMethod("Print");

      private DistributionMethod(string aMethodName) {
        mMethodName = aMethodName;
        sDistributionMethods.Add(mMethodName);
      }

      public String Value {
        get {
          return mMethodName;
        }
      }

      public static List<String> getValidDistributionMethods() {
        return sDistributionMethods;
      }
    }

    public static List<string> getValidDistributionMethods() {
      return DistributionMethod.getValidDistributionMethods();
    }
  }
}
