/*
 * Uses reflection to work out which table names a control type needs. It collects the type itself,
 * every IDataConsumer-typed field reachable through its fields, and the IDataConsumer base types
 * of all of these, then unions the names from their TablesNeeded attributes. Results of the
 * recursive lookup are cached per type. ValidateTablesNeeded widens both a previously used list
 * and the computed one with dependent tables, then only logs the differences.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CommonLib
{
    public static class DataConsumingUserControls
    {

        // Should be at the end of the BLC Constructor.
        public static void ValidateTablesNeeded(string[] aPreviousTables, Type aType)
        {
            // Both lists are copies. Copying GetTablesNeeded's result matters because that list is
            // the cached instance, which ExpandTablesToFill would otherwise change.
            List<string> wActualTables = new List<string>(aPreviousTables);
            List<string> wShouldActualTables = new List<string>(GetTablesNeeded(aType));
            
            ExpandTablesToFill(ref wActualTables);
            ExpandTablesToFill(ref wShouldActualTables);

            // Example: previous [c_study] and needed [c_study, c_patient]. Expansion adds the same
            // four study tables to both, so Removing stays empty and Adding lists c_patient,
            // c_patient_email, c_patient_phone and c_patient_x_flag in sorted order.
            string[] wRemovedTables = wActualTables.Except(wShouldActualTables).ToArray();
            string[] wAddedTables = wShouldActualTables.Except(wActualTables).ToArray();

            Array.Sort(wRemovedTables, StringComparer.InvariantCulture);
            Array.Sort(wAddedTables, StringComparer.InvariantCulture);

            Logger.WriteVerbose("Removing:");
            foreach (string wTableName in wRemovedTables)
            {
                Logger.WriteVerbose(wTableName);
            }
            Logger.WriteVerbose("");
            Logger.WriteVerbose("Adding:");

            foreach (string wTableName in wAddedTables)
            {
                Logger.WriteVerbose(wTableName);
            }
        }

        /// <summary>
        /// The steps run in order, so when c_study adds c_study_item, that also brings in
        /// c_study_item_certification; c_order_item_x_study_item requires both item tables.
        /// List.Remove takes out only the first occurrence of ExternalStudyItemCertifications.
        /// </summary>
        private static void ExpandTablesToFill(ref List<string> aTabledToFill)
        {
            if (aTabledToFill.Contains("c_study"))
            {
                if (!aTabledToFill.Contains("c_study_item"))
                {
                    aTabledToFill.Add("c_study_item");
                }
                if (!aTabledToFill.Contains("c_billing_detail"))
                {
                    aTabledToFill.Add("c_billing_detail");
                }
                if (!aTabledToFill.Contains("c_study_extra_info"))
                {
                    aTabledToFill.Add("c_study_extra_info");
                }
            }
            if (aTabledToFill.Contains("c_study_item") && !aTabledToFill.Contains("c_study_item_certification"))
            {
                aTabledToFill.Add("c_study_item_certification");
            }
            if (aTabledToFill.Contains("c_icode") && !aTabledToFill.Contains("c_icode_reference"))
            {
                aTabledToFill.Add("c_icode_reference");
            }
            if (aTabledToFill.Contains("c_order_item") && !aTabledToFill.Contains("c_order_item_certification"))
            {
                aTabledToFill.Add("c_order_item_certification");
            }
            if (aTabledToFill.Contains("c_order_item") && aTabledToFill.Contains("c_study_item") && !aTabledToFill.Contains("c_order_item_x_study_item"))
            {
                aTabledToFill.Add("c_order_item_x_study_item");
            }
            if (aTabledToFill.Contains("c_patient") && !aTabledToFill.Contains("c_patient_x_flag"))
            {
                aTabledToFill.Add("c_patient_x_flag");
            }
            if (aTabledToFill.Contains("c_patient") && !aTabledToFill.Contains("c_patient_phone"))
            {
                aTabledToFill.Add("c_patient_phone");
            }
             
            if (aTabledToFill.Contains("c_patient") && !aTabledToFill.Contains("c_patient_email"))
            {
                aTabledToFill.Add("c_patient_email");
            }

            if (aTabledToFill.Contains("c_order"))
            {
                if (!aTabledToFill.Contains("c_order_x_patient_flag"))
                {
                    aTabledToFill.Add("c_order_x_patient_flag");
                }
                if (!aTabledToFill.Contains("c_order_extra_info"))
                {
                    aTabledToFill.Add("c_order_extra_info");
                }
            }
            if (aTabledToFill.Contains("ExternalStudyItemCertifications"))
            {
                aTabledToFill.Remove("ExternalStudyItemCertifications");
            }
        }

        private static Dictionary<Type, List<string>> CachedTabledNeeded = new Dictionary<Type, List<string>>();

        public static List<string> GetTablesNeeded(Type aType, bool aRecursive = true)
        {
            Stopwatch wStopwatch = new Stopwatch();
            wStopwatch.Start();
            List<string> wRet = new List<string>();
            // Only recursive lookups read and fill the cache; a non-recursive call always
            // recomputes.
            if (aRecursive && CachedTabledNeeded.ContainsKey(aType))
            {
                wRet = CachedTabledNeeded[aType];
            }
            else
            {
                List<Type> wContainedTypes;
                if (aRecursive)
                {
                    wContainedTypes = GetAllChildDataConsumers(aType);
                }
                else
                {
                    wContainedTypes = new List<Type> { aType };
                }

                // Additionally, check the base types, which may declare tables of their own.
                wContainedTypes = AddBaseTypes(wContainedTypes);

                foreach (Type wContainedType in wContainedTypes)
                {
                    // The attribute is read with inherit set to false, which is why base types are
                    // added explicitly before this loop. Union keeps each table name once.
                    TablesNeeded wTablesNeeded = (TablesNeeded)wContainedType.GetCustomAttribute(typeof(TablesNeeded), false);
                    if (wTablesNeeded != null)
                    {
                        List<string> wNewTablesNeeded = wTablesNeeded.GetTablesNeeded();
                        wRet = wRet.Union(wNewTablesNeeded.ToArray()).ToList();
                    }
                }

                if (aRecursive)
                {
                    CachedTabledNeeded[aType] = wRet;
                }
            }
            wStopwatch.Stop();
            // The elapsed time is logged on cache hits too.
            Logger.WriteVerbose(string.Format("GetRequiredTables took {0}ms", wStopwatch.ElapsedMilliseconds));
            return wRet;

        }

        public static List<Type> GetAllChildDataConsumers(Type aType)
        {
            List<Type> ret = new List<Type>();
            GetAllChildDataConsumers(aType, ret);
            return ret;
        }

        /// <summary>
        /// Walks all fields of aParentType through GetAllFields, including static and non-public
        /// fields of base classes, and recurses into each IDataConsumer field type not yet in wRet.
        /// The Contains check removes duplicates and also stops the recursion on types that refer
        /// to themselves or to each other. A field typed as the interface itself also counts.
        /// </summary>
        public static void GetAllChildDataConsumers(Type aParentType, List<Type> wRet)
        {
            // Add the parent control. 
            if (typeof(IDataConsumer).IsAssignableFrom(aParentType))
            {
                if (!wRet.Contains(aParentType))
                {
                    wRet.Add(aParentType);
                }
            }

            // Go through the children.
            foreach (FieldInfo fieldInfo in GetAllFields(aParentType))
            {
                // Ignore all the non-datagrid fields (buttons, labels, etc...)
                if (typeof(IDataConsumer).IsAssignableFrom(fieldInfo.FieldType))
                {
                    // Add the field to the list.
                    if (!wRet.Contains(fieldInfo.FieldType))
                    {
                        wRet.Add(fieldInfo.FieldType);

                        // now iterate through the child ctor to see if more datagrids are defined in the child class.
                        GetAllChildDataConsumers(fieldInfo.FieldType, wRet);
                    }
                }
            }

        }

        public static List<Type> AddBaseTypes(List<Type> aContainedTypes)
        {
            List<Type> wRet = new List<Type>();
            foreach (Type wType in aContainedTypes)
            {
                // Stops at the first base type that does not implement IDataConsumer, so consumers
                // above such an ancestor are not reached.
                for (Type wCurrentType = wType.BaseType; wCurrentType != null && typeof(IDataConsumer).IsAssignableFrom(wCurrentType); wCurrentType = wCurrentType.BaseType)
                {
                    wRet.Add(wCurrentType);
                }
            }
            // Union keeps the given types first and drops duplicates that appear when several
            // types share a base.
            return aContainedTypes.Union(wRet.ToArray()).ToList();
        }

        public static List<FieldInfo> GetAllFields(Type t)
        {
            // Recursion ends at the top of the hierarchy or at a type whose short name is
            // ContentBase. The fields of that type and of its ancestors are left out.
            if (t == null || t.Name == "ContentBase")
            {
                return new List<FieldInfo>();
            }

            // DeclaredOnly at each level keeps inherited fields from being listed twice, since the
            // recursion adds each base type's own fields.
            BindingFlags wFriendADFFlags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            return t.GetFields(wFriendADFFlags).Concat(GetAllFields(t.BaseType)).ToList();
        }

    }
}
