/*
 * A base Windows Forms user control for assigning dictation and application events, which
 * subclasses fill in through two hook methods. On load outside the designer, it requires
 * PersonnelDS to be set first, then runs Initialize, which calls BindDropDownLists and then
 * SelectDropDownValues. Both hooks are empty here. SetUserKey stores the target user and reruns
 * the selection hook once data is present. GetEnumForBind builds the list of event choices by
 * reflecting over two event classes.
 */
using System;
using System.Linq;

namespace AudioLib.Dictation
{
    public class BaseButtonAssignment : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// In designer mode nothing runs, so the designer can render the control without data. At
        /// runtime, a missing PersonnelDS throws before any hook runs, so callers must assign it
        /// before the control loads.
        /// </summary>
        protected void ControlLoad(object sender, EventArgs e)
        {
            if (!UILib.Helpers.DesignerMode.IsDesignerMode)
            {
                if (PersonnelDS == null)
                    throw new Exception("UserDetailDS cannot be null, pass in your values in code before loading this control");

                Initialize();
            }
        }

        /// <summary>
        /// Defaults to true, and subclasses may override the property to change this.
        /// </summary>
        protected bool mSaveToCurrentUser = true;
        //Usually just the toggle button at the bottom doesn't haave the automatically link to current user checkbox
        public virtual bool SaveToCurrentUser
        {
            get
            {
                return mSaveToCurrentUser;
            }
            set
            {
                mSaveToCurrentUser = value;
            }
        }

        /// <summary>
        /// Stays 0 until SetUserKey is called.
        /// </summary>
        protected int mTargetUserKey;

        /// <summary>
        /// Key for the user for saving to
        /// </summary>
        public virtual void SetUserKey(int aUserKey)
        {
            mTargetUserKey = aUserKey;
            // If PersonnelDS is still null, only the key is stored, and the selection happens
            // later, when loading calls Initialize.
            if (!UILib.Helpers.DesignerMode.IsDesignerMode && PersonnelDS != null)
            {
                SelectDropDownValues();
            }
        }

        protected WCFClient.ServiceReference.UserConfig.l_user_configDataTable mMasterPersonnelDS;
        [System.ComponentModel.Browsable(false)]
        public WCFClient.ServiceReference.UserConfig.l_user_configDataTable PersonnelDS
        {
            get
            {
                return mMasterPersonnelDS;
            }
            set
            {
                mMasterPersonnelDS = value;
            }
        }

        protected UILib.Helpers.LookupValuesCollection mBindableEnum = null;

        protected bool mIsLoading = false;

        /// <summary>
        /// Binding comes before selection so the dropdowns already hold entries when the current
        /// settings are picked.
        /// </summary>
        protected virtual void Initialize()
        {
            //Bind Dropdowns
            BindDropDownLists();

            //pick current sttings;
            SelectDropDownValues();
        }

        /// <summary>
        /// gets the Localized enum values from the dictation/application events that we want to show to the user and puts them in a bindable collection
        /// </summary>
        protected virtual UILib.Helpers.LookupValuesCollection GetEnumForBind()
        {
            // Each entry is keyed by the method name, so the key can later be matched back to the
            // event method. Dictation events are added first and application events after them.
            // Names are not deduplicated, so a name found in both classes appears twice.
            UILib.Helpers.LookupValuesCollection returnValue = new UILib.Helpers.LookupValuesCollection();

            // DeclaredOnly leaves out inherited static methods, so only those written on each
            // class are offered.
            System.Reflection.MethodInfo[] InputEvent = typeof(CommonLib.DictationEvents).GetMethods(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);

            System.Reflection.MethodInfo[] InputAppEvent = typeof(CommonLib.ApplicationEvents).GetMethods(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);

            foreach (System.Reflection.MethodInfo mi in InputEvent)
            {
                // Only names shaped like Send...Event qualify. For example, a method named
                // SendStopEvent is kept, while a helper named Stop is skipped.
                if (mi.Name.StartsWith("Send") && mi.Name.EndsWith("Event"))
                {
                    // Inherited attributes are not searched, and only the first attribute found is
                    // used for the text.
                    object[] customAttributes = mi.GetCustomAttributes(typeof(CommonLib.LocalizationAttribute), false);
                    UILib.Helpers.LookupEntry entry = new UILib.Helpers.LookupEntry();

                    // A localized name takes priority. Without one, the description is generated
                    // from the method name by TranslateEventToFormatedString.
                    if (customAttributes.Length > 0)
                    {
                        entry.Key = mi.Name;
                        entry.LongDesc = (customAttributes[0] as CommonLib.LocalizationAttribute).LocalizedName;
                    }
                    else
                    {
                        entry.Key = mi.Name;
                        entry.LongDesc = CommonLib.InputDeviceInvocableEvents.TranslateEventToFormatedString(mi.Name);
                    }

                    returnValue.Add(entry);
                }
            }

            // Applies the same filter and labelling to application events, appending them after
            // the dictation entries.
            foreach (System.Reflection.MethodInfo mi in InputAppEvent)
            {
                if (mi.Name.StartsWith("Send") && mi.Name.EndsWith("Event"))
                {
                    object[] customAttributes = mi.GetCustomAttributes(typeof(CommonLib.LocalizationAttribute), false);
                    UILib.Helpers.LookupEntry entry = new UILib.Helpers.LookupEntry();

                    if (customAttributes.Length > 0)
                    {
                        entry.Key = mi.Name;
                        entry.LongDesc = (customAttributes[0] as CommonLib.LocalizationAttribute).LocalizedName;
                    }
                    else
                    {
                        entry.Key = mi.Name;
                        entry.LongDesc = CommonLib.InputDeviceInvocableEvents.TranslateEventToFormatedString(mi.Name);
                    }

                    returnValue.Add(entry);
                }
            }


            return returnValue;
        }
        /// <summary>
        /// virtual to bind inputs
        /// </summary>
        protected virtual void BindDropDownLists()
        {

        }

        /// <summary>
        /// virtual to do the per-control pick selection
        /// </summary>
        protected virtual void SelectDropDownValues()
        {

        }
    }
}
