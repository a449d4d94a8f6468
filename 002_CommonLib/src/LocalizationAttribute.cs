using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CommonLib
{
    [AttributeUsage(AttributeTargets.Method)]
    public class LocalizationAttribute : Attribute
    {
        // C# attributes are a little odd. They get created at compile time so we can't use source code analysis to automatically extract the attributes passed when called explicitly. 
        // So we make do with some run time code that actually creates an instance of the attribute.
        // The only thing we can do is set the attributes to const fields or strings (so they can be created from constant expressions).

        // This variable is the reason we can't couple it with a localization class directly - the design time source code analysis finds it.
        private string wLangItemName = "";
        private string wLangItemDescription = "";

        /// <summary>
        /// Falls back to the text after the first underscore: "Menu_Open" gives "Open", and "A_B_C"
        /// gives "B". A name without an underscore throws IndexOutOfRangeException.
        /// </summary>
        public string LocalizedName
        {
            get
            {
                // Note: "If you set this property to Culture as follows Lang.Culture = Lang.Culture; then the ResourceManager will use Lang.Culture as a reference."
                // Since the culture updates according to the business logic lang file localization is thread-sensitive so we can't just grab it from the executing lang file.
                // The syntax "Localization.Lang" is not recommended - we want to be able to execute inside an assembly that doesn't have a Localization.Lang class.
                string wActLang = Localization.Lang.ResourceManager.GetString(wLangItemName, Localization.Lang.Culture);
                // A key that exists but maps to an empty string also takes the fallback.
                if (!string.IsNullOrEmpty(wActLang))
                {
                    return wActLang;
                }
                else
                {
                    // in this case (and interleaved teststation) we only have the description in the resource file
                    return wLangItemName.Split('_')[1];  
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the resource is missing or empty. There is no fallback to
        /// the key.
        /// </summary>
        public string LocalizedDescription
        {
            get
            {
                string wActDescr = Localization.Lang.ResourceManager.GetString(wLangItemDescription, Localization.Lang.Culture);
                if (!string.IsNullOrEmpty(wActDescr))
                {
                    return wActDescr;
                }
                else
                {
                    return "";
                }
            }
        }
        public LocalizationAttribute(string aLangItemName, string aLangItemDescription = "")
        {
            this.wLangItemName = aLangItemName;
            this.wLangItemDescription = aLangItemDescription;
        }

        public override string ToString()
        {
            return this.LocalizedName;
        }
    }

}
