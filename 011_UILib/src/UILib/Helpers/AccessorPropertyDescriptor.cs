/*
 * Lets data rows expose extra, row-specific properties to code that discovers properties through
 * the TypeDescriptor system, such as data binding. AddType registers an
 * AccessorDescriptionProvider for a type once. From then on, that provider wraps each non-null
 * instance's descriptor in an AccessorDescriptor. Its GetProperties builds
 * AccessorPropertyDescriptor objects from three sources: configuration type names for
 * l_user_configRow instances, uppercase-initial column names for other DataRows, and then every
 * original property. Each AccessorPropertyDescriptor reads and writes through the row's indexer or
 * key accessors. On failure it falls back to the wrapped descriptor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static WCFClient.ServiceReference.UserConfig;

namespace UILib.Helpers
{
    public class AccessorDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Shared by all providers; records registered types so AddType adds a provider at most
        /// once per type.
        /// </summary>
        static Hashtable typesWhichHaveBeenAdded = new Hashtable();
        TypeDescriptionProvider mDefaultTypeProvider;

        /// <summary>
        /// The base receives the provider that was current before registration, so
        /// base.GetTypeDescriptor still yields the ordinary descriptor to wrap.
        /// </summary>
        public AccessorDescriptionProvider(Type aType) :
            base(TypeDescriptor.GetProvider(aType))
        {
            mDefaultTypeProvider = TypeDescriptor.GetProvider(aType);
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type aObjectType, object aInstance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(aObjectType, aInstance);
            // Type-level queries (no instance) get the unwrapped descriptor; only instance queries
            // see the added properties.
            if (aInstance == null)
                return parent;

            return new AccessorDescriptor(parent, aInstance);
        }

        /// <summary>
        /// Must run before descriptors for the type are requested; repeated calls for the same type
        /// do nothing.
        /// </summary>
        public static void AddType(Type type)
        {
            if (!typesWhichHaveBeenAdded.Contains(type))
            {
                TypeDescriptor.AddProvider(new AccessorDescriptionProvider(type), type);
                typesWhichHaveBeenAdded[type] = type;
            }
        }
    }


    class AccessorDescriptor : CustomTypeDescriptor
    {
        private object mInstance;
        public AccessorDescriptor(ICustomTypeDescriptor aParent, object aInstance) :
            base(aParent)
        {
            mInstance = aInstance;
        }

        /// <summary>
        /// The attribute filter is ignored, so filtered and unfiltered requests return the same
        /// set.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }
        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection originalProperites;
            PropertyDescriptor[] properties=null;
            // A null array produces an empty collection that can still be added to.
            PropertyDescriptorCollection toReturn = new PropertyDescriptorCollection(properties);

            // This test comes before the general DataRow branch, which would otherwise also match
            // an l_user_configRow, since GetValue and SetValue treat it as a DataRow.
            if (mInstance is l_user_configRow)
            {                
                System.Reflection.Assembly assm=System.Reflection.Assembly.GetAssembly(typeof(CommonLib.Configuration.Config));
                foreach(Type t in assm.GetTypes())
                {
                    // Matches on a substring of the full name, but the property uses the short
                    // name: a concrete class CommonLib.Configuration.UserSettings.Foo yields a
                    // property named "Foo".
                    if (t.FullName.Contains("CommonLib.Configuration.UserSettings") && !t.IsAbstract && !t.IsInterface)
                    {
                        toReturn.Add(new AccessorPropertyDescriptor(t.Name));
                    }
                }               
               

            }
            else if (mInstance is DataRow)
            {
                foreach (DataColumn dc in ((DataRow)mInstance).Table.Columns)
                {
                    // Only columns whose first character is uppercase are exposed; for example,
                    // "Total" is added and "total" is skipped.
                    if (Char.IsUpper(dc.ColumnName[0]))
                        toReturn.Add(new AccessorPropertyDescriptor(dc.ColumnName));
                }
            }
            

            

            // The original properties are appended after the added ones, each wrapped so reads and
            // writes also go through the row indexer.
            originalProperites = base.GetProperties();

            foreach (PropertyDescriptor prop in originalProperites)
            {
                toReturn.Add(new AccessorPropertyDescriptor(prop));
            }


            return toReturn;

        }



    }

    /// <summary>
    /// Either wraps an existing descriptor (mPd set) or stands for a bare name (mPd null). Each
    /// override delegates to mPd when present; otherwise it reports a writable, non-resettable
    /// property of type object.
    /// </summary>
    public class AccessorPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor mPd;
        private string item;

        public AccessorPropertyDescriptor(PropertyDescriptor aPd)
            : base(aPd)
        {
            mPd = aPd;
        }
        /// <summary>
        /// The base sets Name to item, so the name-only paths in GetValue and SetValue read
        /// this.Name.
        /// </summary>
        public AccessorPropertyDescriptor(string item)
            : base(item, null){
                this.item = item;
            }

        public override AttributeCollection Attributes
        {
            get
            {
                if (mPd == null)
                    return base.Attributes;
                else
                    return mPd.Attributes;
            }
        }

        public override Type ComponentType
        {
            get
            {
                if (mPd == null)
                    return null;
                else
                    return mPd.ComponentType;
            }
        }

        public override TypeConverter Converter
        {
            get
            {
                if (mPd == null)
                    return base.Converter;
                else
                    return mPd.Converter;
            }
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (mPd == null)
                return base.GetEditor(editorBaseType);
            return mPd.GetEditor(editorBaseType);
        }

        public override bool IsReadOnly
        {
            get
            {
                if (mPd == null)
                    return false;
                else
                    return mPd.IsReadOnly;
            }
        }

        public override Type PropertyType
        {
            get
            {
                if (mPd == null)
                    return typeof(object);
                else
                    return mPd.PropertyType;
            }
        }

        public override bool CanResetValue(object component)
        {
            if (mPd == null)
                return false;
            else
                return mPd.CanResetValue(component);
        }

        /// <summary>
        /// A deleted row's current values cannot be read, so DBNull is returned. Configuration rows
        /// resolve the value by key. Other rows read the column named after the property, and fall
        /// back to the wrapped descriptor if the indexer throws.
        /// </summary>
        public override object GetValue(object component)
        {


            DataRow dr = (DataRow)component;

            if (dr.RowState == DataRowState.Deleted) return DBNull.Value;

            if (dr is l_user_configRow)
                return ((l_user_configRow)dr).GetValueForKey(this.Name);
            try
            {
                if (mPd == null)
                    return dr[this.Name];

                else
                    return dr[mPd.Name];
            }
            catch
            {
                return mPd.GetValue(component);
            }

            
        }

       

        /// <summary>
        /// Delegates unconditionally, so it only applies to wrapping descriptors.
        /// </summary>
        public override void ResetValue(object component)
        {
            mPd.ResetValue(component);
        }

        /// <summary>
        /// Writes to deleted rows are silently dropped. Configuration rows store by key. Other rows
        /// write only when the value actually changes.
        /// </summary>
        public override void SetValue(object component, object val)
        {
            DataRow dr=(DataRow)component;

            if(dr.RowState==DataRowState.Deleted)return;

            if (dr is l_user_configRow)
                ((l_user_configRow)dr).SetValueForKey(this.Name, val);
            else
            {
                try
                {

                    // Clearing a non-nullable column first relaxes AllowDBNull and tags it with
                    // ExtendedProperties["IsReq"], so the requirement stays recorded while the
                    // cell holds DBNull.
                    if ((val == null || val == DBNull.Value) && mPd != null)
                    {
                        if (!dr.Table.Columns[mPd.Name].AllowDBNull)
                        {
                            dr.Table.Columns[mPd.Name].AllowDBNull = true;
                            dr.Table.Columns[mPd.Name].ExtendedProperties["IsReq"] = true;
                        }
               
                        // Skipping the write when already DBNull avoids marking the row modified
                        // needlessly.
                        if (dr[mPd.Name] != DBNull.Value)
                            dr[mPd.Name] = DBNull.Value;
      
                    }
                    else
                    {
                        if (this.Name.Equals("StudyContainer") && val.ToString().Equals("New Order"))
                            return; //No Es posible ingresar un Order que no existe, por lo tanto no se hace nada.

                        if (mPd != null)
                        {

                            // A boxed Double never equals a boxed Decimal, so the decimal is
                            // compared through its string form. For example, val 2.5 against 2.50m
                            // parses "2.50" to 2.5, finds them equal, and does not write.
                            if ((val is Double && dr[mPd.Name] is Decimal))
                            {
                                if (!((Double)val).Equals(Double.Parse(dr[mPd.Name].ToString())))
                                {
                                    dr[mPd.Name] = val;
                                }
                            }
                            else
                            {
                                if (!val.Equals(dr[mPd.Name]))
                                    dr[mPd.Name] = val;
                            }
                        }
                        else
                        {
                            // For name-only columns, a null value is stored as DBNull, and nothing
                            // is written when the cell already matches.
                            if (!dr[this.Name].Equals(val) && (val != null || dr[this.Name] != DBNull.Value))
                            {
                                if (val == null)
                                    dr[this.Name] = DBNull.Value;
                                else
                                    dr[this.Name] = val;
                            }
                        }
                    }
                }
                catch
                {
                    // When the indexer path throws, a wrapping descriptor retries through the
                    // wrapped setter; a name-only descriptor rethrows.
                    if (mPd != null)
                    {
                        mPd.SetValue(component, val);
                    }
                    else
                        throw;
                }
            }

        }

        /// <summary>
        /// Name-only descriptors never report a value to serialize.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            if (mPd == null)
                return false;
            else
                return mPd.ShouldSerializeValue(component);
        }
    }
}
