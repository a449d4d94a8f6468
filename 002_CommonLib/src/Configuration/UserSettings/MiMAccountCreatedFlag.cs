/*
 * Defines a boolean user setting recording whether the user's account was created; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class MiMAccountCreatedFlag : AConfigSettingBool
    {
        public override string Description { get { return "True once the user's MIM account is created."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
