/*
 * Provides typed read, copy and write helpers for per-user settings kept in a caller-supplied
 * DataTable, with one Get, Clone and Set method for each setting class from the UserSettings
 * namespace. Every helper finds its entry by a user key plus the setting class's simple type name,
 * so the class name is also the stored setting key. Get reads the raw string through
 * GetUserConfigValue and wraps it in a new instance of the setting class. Clone passes a source
 * and a destination user key to CloneUserConfig, and Set forwards a raw string to
 * SetUserConfigValue. These methods keep no state of their own; all data goes through the
 * DataTable argument and those shared helpers.
 */
using System.Data;
using CommonLib.Configuration.UserSettings;

namespace CommonLib.Configuration
{
  // These are intended to make the argument list for GetUserConfigValue a little easier to type,
  // as the typeof() function is really wordy.  To use these, you can just pass the class to Get...
  // and it will return an appropriately initialized instance of the class.
  public partial class Config
  {
    #region ReturnToWorklistAfterSigning
    /// <summary>
    /// Builds a typed ReturnToWorklistAfterSigning from one user's stored string; a fresh object is
    /// created on every call, and this method gives it no reference back to the table.
    /// </summary>
    public static ReturnToWorklistAfterSigning GetReturnToWorklistAfterSigning(
      DataTable aUserConfigTable, int aUserKey)
    {
      // The lookup key is the type's simple name, so here it is the string
      // "ReturnToWorklistAfterSigning"; renaming the class changes which stored entry is read
      // unless the stored data is renamed as well.
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(ReturnToWorklistAfterSigning).Name);
      // Because cfg is typed as ConfigSettingBase, the CurrentValue member assigned next is the
      // one visible on the base class.
      ConfigSettingBase cfg = new ReturnToWorklistAfterSigning();
      // The string from GetUserConfigValue goes in exactly as returned; this method does no
      // parsing, trimming or checking of it.
      cfg.CurrentValue = sSetting;
      // The cast back cannot fail, since cfg was created as a ReturnToWorklistAfterSigning two
      // lines above.
      return (ReturnToWorklistAfterSigning) cfg;
    }

    /// <summary>
    /// Copies this single setting from the user aSrcUserKey to the user aDstUserKey; the argument
    /// order sets the direction, so swapping the two keys copies the other way.
    /// </summary>
    public static void CloneReturnToWorklistAfterSigning(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      // The entry is chosen by the same type-name key that the matching Get and Set helpers use,
      // so all three always address the same stored setting.
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(ReturnToWorklistAfterSigning).Name);
    }

    /// <summary>
    /// Stores aSetting for the user under this setting's name; the string is forwarded as given,
    /// with no check here that the setting class accepts that value.
    /// </summary>
    public static void SetReturnToWorklistAfterSigning(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReturnToWorklistAfterSigning).Name,
          aSetting);
    }

    #endregion
    #region ShowSignButtonInBatchModeDictation
    /// <summary>
    /// Reads the user's ShowSignButtonInBatchModeDictation string and returns it wrapped in a new
    /// instance of that class, following the same steps as the helpers above.
    /// </summary>
    public static ShowSignButtonInBatchModeDictation GetShowSignButtonInBatchModeDictation(
      DataTable aUserConfigTable, int aUserKey)
    {
      // The key is "ShowSignButtonInBatchModeDictation"; only the simple name is used, so the
      // namespace of the class plays no part in the lookup.
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(ShowSignButtonInBatchModeDictation).Name);
      ConfigSettingBase cfg = new ShowSignButtonInBatchModeDictation();
      cfg.CurrentValue = sSetting;
      return (ShowSignButtonInBatchModeDictation) cfg;
    }

    /// <summary>
    /// Source first, destination second: with aSrcUserKey 5 and aDstUserKey 9, user 9 receives user
    /// 5's value for this setting.
    /// </summary>
    public static void CloneShowSignButtonInBatchModeDictation(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(ShowSignButtonInBatchModeDictation).Name);
    }

    /// <summary>
    /// The caller supplies the raw string form; converting a typed value to that string happens
    /// before this call, not inside it.
    /// </summary>
    public static void SetShowSignButtonInBatchModeDictation(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ShowSignButtonInBatchModeDictation).Name,
          aSetting);
    }

    #endregion

    #region EnableSpeechMike
    /// <summary>
    /// Returns an EnableSpeechMike object whose CurrentValue holds the stored string, so callers
    /// work with the typed setting instead of reading the table directly.
    /// </summary>
    public static EnableSpeechMike GetEnableSpeechMike(
      DataTable aUserConfigTable, int aUserKey)
    {
      // typeof(EnableSpeechMike).Name yields "EnableSpeechMike" at run time; two setting classes
      // with the same simple name in different namespaces would therefore resolve to one entry.
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(EnableSpeechMike).Name);
      ConfigSettingBase cfg = new EnableSpeechMike();
      cfg.CurrentValue = sSetting;
      return (EnableSpeechMike) cfg;
    }

    /// <summary>
    /// Copies only the EnableSpeechMike entry between the two user keys; other settings need their
    /// own Clone helper calls.
    /// </summary>
    public static void CloneEnableSpeechMike(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(EnableSpeechMike).Name);
    }

    /// <summary>
    /// Writes the EnableSpeechMike value for one user; a later GetEnableSpeechMike on the same
    /// table and user reads back through the same type-name key.
    /// </summary>
    public static void SetEnableSpeechMike(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(EnableSpeechMike).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeBarCodeMode
    /// <summary>
    /// Same read pattern for SpeechMikeBarCodeMode: look up the string by user key and type name,
    /// wrap it, return it typed.
    /// </summary>
    public static SpeechMikeBarCodeMode GetSpeechMikeBarCodeMode(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeBarCodeMode).Name);
      // Each call makes a separate object, so two Get calls for the same user return distinct
      // instances, and changing one does not affect the other.
      ConfigSettingBase cfg = new SpeechMikeBarCodeMode();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeBarCodeMode) cfg;
    }

    /// <summary>
    /// The setting name passed here matches the one used by GetSpeechMikeBarCodeMode, so a value
    /// copied here is what that getter then finds for the destination user.
    /// </summary>
    public static void CloneSpeechMikeBarCodeMode(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeBarCodeMode).Name);
    }

    /// <summary>
    /// Forwards the string unchanged to SetUserConfigValue under the key "SpeechMikeBarCodeMode".
    /// </summary>
    public static void SetSpeechMikeBarCodeMode(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeBarCodeMode).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeBarCodeEvent
    /// <summary>
    /// Reads the SpeechMikeBarCodeEvent string for aUserKey and returns it inside a new
    /// SpeechMikeBarCodeEvent.
    /// </summary>
    public static SpeechMikeBarCodeEvent GetSpeechMikeBarCodeEvent(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeBarCodeEvent).Name);
      ConfigSettingBase cfg = new SpeechMikeBarCodeEvent();
      cfg.CurrentValue = sSetting;
      // The downcast always matches the object created on the line before the assignment.
      return (SpeechMikeBarCodeEvent) cfg;
    }

    /// <summary>
    /// Copies SpeechMikeBarCodeEvent from the source user to the destination user through
    /// CloneUserConfig.
    /// </summary>
    public static void CloneSpeechMikeBarCodeEvent(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeBarCodeEvent).Name);
    }

    /// <summary>
    /// Stores the raw SpeechMikeBarCodeEvent string for the user; no validation happens in this
    /// method.
    /// </summary>
    public static void SetSpeechMikeBarCodeEvent(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeBarCodeEvent).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeFunction1
    /// <summary>
    /// SpeechMikeFunction1 through SpeechMikeFunction4 below each have their own class and
    /// therefore their own stored entry, keyed "SpeechMikeFunction1" to "SpeechMikeFunction4".
    /// </summary>
    public static SpeechMikeFunction1 GetSpeechMikeFunction1(
      DataTable aUserConfigTable, int aUserKey)
    {
      // The key is "SpeechMikeFunction1"; the digit is part of the class name, so each numbered
      // function setting is stored apart from the others.
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeFunction1).Name);
      ConfigSettingBase cfg = new SpeechMikeFunction1();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeFunction1) cfg;
    }

    /// <summary>
    /// Copies only SpeechMikeFunction1; copying all four numbered settings takes four separate
    /// Clone calls.
    /// </summary>
    public static void CloneSpeechMikeFunction1(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeFunction1).Name);
    }

    /// <summary>
    /// Writes SpeechMikeFunction1 for one user under its own type-name key.
    /// </summary>
    public static void SetSpeechMikeFunction1(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeFunction1).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeFunction2
    /// <summary>
    /// Reads the SpeechMikeFunction2 string and wraps it; it works independently of the other
    /// numbered function settings.
    /// </summary>
    public static SpeechMikeFunction2 GetSpeechMikeFunction2(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeFunction2).Name);
      ConfigSettingBase cfg = new SpeechMikeFunction2();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeFunction2) cfg;
    }

    public static void CloneSpeechMikeFunction2(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeFunction2).Name);
    }

    /// <summary>
    /// Writes the SpeechMikeFunction2 value; the other numbered settings keep their own entries and
    /// are not touched by this call.
    /// </summary>
    public static void SetSpeechMikeFunction2(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeFunction2).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeFunction3
    /// <summary>
    /// Typed getter for SpeechMikeFunction3, keyed "SpeechMikeFunction3".
    /// </summary>
    public static SpeechMikeFunction3 GetSpeechMikeFunction3(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeFunction3).Name);
      ConfigSettingBase cfg = new SpeechMikeFunction3();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeFunction3) cfg;
    }

    public static void CloneSpeechMikeFunction3(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeFunction3).Name);
    }

    /// <summary>
    /// Writes SpeechMikeFunction3 as the raw string supplied by the caller.
    /// </summary>
    public static void SetSpeechMikeFunction3(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeFunction3).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeFunction4
    /// <summary>
    /// Typed getter for SpeechMikeFunction4, the last of the numbered function settings.
    /// </summary>
    public static SpeechMikeFunction4 GetSpeechMikeFunction4(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeFunction4).Name);
      ConfigSettingBase cfg = new SpeechMikeFunction4();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeFunction4) cfg;
    }

    /// <summary>
    /// Copies SpeechMikeFunction4 from aSrcUserKey to aDstUserKey.
    /// </summary>
    public static void CloneSpeechMikeFunction4(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeFunction4).Name);
    }

    public static void SetSpeechMikeFunction4(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeFunction4).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeEOL
    /// <summary>
    /// Reads SpeechMikeEOL for the user; the class name, including its capital letters, is used as
    /// the key exactly as written.
    /// </summary>
    public static SpeechMikeEOL GetSpeechMikeEOL(
      DataTable aUserConfigTable, int aUserKey)
    {
      // typeof(SpeechMikeEOL).Name is "SpeechMikeEOL", so the stored name must match that spelling
      // for the lookup to find the entry.
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeEOL).Name);
      ConfigSettingBase cfg = new SpeechMikeEOL();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeEOL) cfg;
    }

    public static void CloneSpeechMikeEOL(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeEOL).Name);
    }

    /// <summary>
    /// Writes the SpeechMikeEOL string for the user without changing it.
    /// </summary>
    public static void SetSpeechMikeEOL(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeEOL).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeInstr
    /// <summary>
    /// Typed getter for SpeechMikeInstr, built the same way as the other Get helpers in this class.
    /// </summary>
    public static SpeechMikeInstr GetSpeechMikeInstr(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeInstr).Name);
      ConfigSettingBase cfg = new SpeechMikeInstr();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeInstr) cfg;
    }

    public static void CloneSpeechMikeInstr(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeInstr).Name);
    }

    /// <summary>
    /// Stores the SpeechMikeInstr value under the key "SpeechMikeInstr".
    /// </summary>
    public static void SetSpeechMikeInstr(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeInstr).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeTrigger
    /// <summary>
    /// Reads SpeechMikeTrigger for the user and returns it as a new SpeechMikeTrigger instance.
    /// </summary>
    public static SpeechMikeTrigger GetSpeechMikeTrigger(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeTrigger).Name);
      ConfigSettingBase cfg = new SpeechMikeTrigger();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeTrigger) cfg;
    }

    /// <summary>
    /// Copies SpeechMikeTrigger between users; the destination gets whatever CloneUserConfig copies
    /// for that name.
    /// </summary>
    public static void CloneSpeechMikeTrigger(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeTrigger).Name);
    }

    public static void SetSpeechMikeTrigger(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeTrigger).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeRWD
    /// <summary>
    /// SpeechMikeRWD and SpeechMikeFWD below are separate classes, so they use separate keys even
    /// though their helpers have the same shape.
    /// </summary>
    public static SpeechMikeRWD GetSpeechMikeRWD(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeRWD).Name);
      ConfigSettingBase cfg = new SpeechMikeRWD();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeRWD) cfg;
    }

    public static void CloneSpeechMikeRWD(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeRWD).Name);
    }

    /// <summary>
    /// Writes SpeechMikeRWD under "SpeechMikeRWD"; SpeechMikeFWD is not affected.
    /// </summary>
    public static void SetSpeechMikeRWD(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeRWD).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeFWD
    /// <summary>
    /// Typed getter for SpeechMikeFWD, keyed "SpeechMikeFWD".
    /// </summary>
    public static SpeechMikeFWD GetSpeechMikeFWD(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeFWD).Name);
      ConfigSettingBase cfg = new SpeechMikeFWD();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeFWD) cfg;
    }

    public static void CloneSpeechMikeFWD(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeFWD).Name);
    }

    public static void SetSpeechMikeFWD(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeFWD).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeRecord
    /// <summary>
    /// Reads SpeechMikeRecord for one user and wraps it in a new SpeechMikeRecord.
    /// </summary>
    public static SpeechMikeRecord GetSpeechMikeRecord(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeRecord).Name);
      ConfigSettingBase cfg = new SpeechMikeRecord();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeRecord) cfg;
    }

    public static void CloneSpeechMikeRecord(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeRecord).Name);
    }

    /// <summary>
    /// Stores the SpeechMikeRecord string exactly as passed in.
    /// </summary>
    public static void SetSpeechMikeRecord(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeRecord).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikePlay
    /// <summary>
    /// Typed getter for SpeechMikePlay, keyed "SpeechMikePlay".
    /// </summary>
    public static SpeechMikePlay GetSpeechMikePlay(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikePlay).Name);
      ConfigSettingBase cfg = new SpeechMikePlay();
      cfg.CurrentValue = sSetting;
      return (SpeechMikePlay) cfg;
    }

    /// <summary>
    /// Copies SpeechMikePlay from the source user to the destination user.
    /// </summary>
    public static void CloneSpeechMikePlay(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikePlay).Name);
    }

    public static void SetSpeechMikePlay(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikePlay).Name,
          aSetting);
    }

    #endregion

    #region SpeechMikeInsOvr
    /// <summary>
    /// Reads SpeechMikeInsOvr for the user; the class name is used as the key as it stands.
    /// </summary>
    public static SpeechMikeInsOvr GetSpeechMikeInsOvr(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(SpeechMikeInsOvr).Name);
      ConfigSettingBase cfg = new SpeechMikeInsOvr();
      cfg.CurrentValue = sSetting;
      return (SpeechMikeInsOvr) cfg;
    }

    public static void CloneSpeechMikeInsOvr(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(SpeechMikeInsOvr).Name);
    }

    /// <summary>
    /// Writes the SpeechMikeInsOvr value without checking it.
    /// </summary>
    public static void SetSpeechMikeInsOvr(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SpeechMikeInsOvr).Name,
          aSetting);
    }

    #endregion

    #region KeyboardArrowLeft
    /// <summary>
    /// KeyboardArrowLeft and KeyboardArrowRight follow the same Get, Clone and Set pattern and are
    /// stored in the same per-user table as the SpeechMike settings.
    /// </summary>
    public static KeyboardArrowLeft GetKeyboardArrowLeft(
      DataTable aUserConfigTable, int aUserKey)
    {
      // The key is "KeyboardArrowLeft"; the setting is distinguished from the SpeechMike settings
      // only by its class name.
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(KeyboardArrowLeft).Name);
      ConfigSettingBase cfg = new KeyboardArrowLeft();
      cfg.CurrentValue = sSetting;
      return (KeyboardArrowLeft) cfg;
    }

    public static void CloneKeyboardArrowLeft(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(KeyboardArrowLeft).Name);
    }

    /// <summary>
    /// Stores KeyboardArrowLeft for one user.
    /// </summary>
    public static void SetKeyboardArrowLeft(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(KeyboardArrowLeft).Name,
          aSetting);
    }

    #endregion

    #region KeyboardArrowRight
    /// <summary>
    /// Typed getter for KeyboardArrowRight, keyed "KeyboardArrowRight".
    /// </summary>
    public static KeyboardArrowRight GetKeyboardArrowRight(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(KeyboardArrowRight).Name);
      ConfigSettingBase cfg = new KeyboardArrowRight();
      cfg.CurrentValue = sSetting;
      return (KeyboardArrowRight) cfg;
    }

    /// <summary>
    /// Copies KeyboardArrowRight between the two user keys.
    /// </summary>
    public static void CloneKeyboardArrowRight(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(KeyboardArrowRight).Name);
    }

    public static void SetKeyboardArrowRight(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(KeyboardArrowRight).Name,
          aSetting);
    }

    #endregion

    #region EnablePowerMicII
    /// <summary>
    /// Reads EnablePowerMicII for the user, creating a new EnablePowerMicII around the stored
    /// string.
    /// </summary>
    public static EnablePowerMicII GetEnablePowerMicII(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(EnablePowerMicII).Name);
      ConfigSettingBase cfg = new EnablePowerMicII();
      cfg.CurrentValue = sSetting;
      return (EnablePowerMicII) cfg;
    }

    /// <summary>
    /// Copies EnablePowerMicII on its own; the NunacePowerMicII settings below are not copied with
    /// it and each needs its own Clone call.
    /// </summary>
    public static void CloneEnablePowerMicII(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(EnablePowerMicII).Name);
    }

    /// <summary>
    /// Writes the EnablePowerMicII string for the user.
    /// </summary>
    public static void SetEnablePowerMicII(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(EnablePowerMicII).Name,
          aSetting);
    }

    #endregion
    #region NunacePowerMicIIDictate
    /// <summary>
    /// The NunacePowerMicII getters below use their class names exactly as spelled, so the stored
    /// keys carry that same spelling, for example "NunacePowerMicIIDictate".
    /// </summary>
    public static NunacePowerMicIIDictate GetNunacePowerMicIIDictate(
      DataTable aUserConfigTable, int aUserKey)
    {
      // The key here is "NunacePowerMicIIDictate"; renaming the class to any other spelling would
      // look up a different entry.
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(NunacePowerMicIIDictate).Name);
      ConfigSettingBase cfg = new NunacePowerMicIIDictate();
      cfg.CurrentValue = sSetting;
      return (NunacePowerMicIIDictate) cfg;
    }

    public static void CloneNunacePowerMicIIDictate(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(NunacePowerMicIIDictate).Name);
    }

    /// <summary>
    /// Writes NunacePowerMicIIDictate for the user under that exact type name.
    /// </summary>
    public static void SetNunacePowerMicIIDictate(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(NunacePowerMicIIDictate).Name,
          aSetting);
    }

    #endregion

    #region NunacePowerMicIIStopPlay
    /// <summary>
    /// Typed getter for NunacePowerMicIIStopPlay, keyed by its class name.
    /// </summary>
    public static NunacePowerMicIIStopPlay GetNunacePowerMicIIStopPlay(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(NunacePowerMicIIStopPlay).Name);
      ConfigSettingBase cfg = new NunacePowerMicIIStopPlay();
      cfg.CurrentValue = sSetting;
      return (NunacePowerMicIIStopPlay) cfg;
    }

    public static void CloneNunacePowerMicIIStopPlay(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(NunacePowerMicIIStopPlay).Name);
    }

    /// <summary>
    /// Stores NunacePowerMicIIStopPlay as the raw string given.
    /// </summary>
    public static void SetNunacePowerMicIIStopPlay(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(NunacePowerMicIIStopPlay).Name,
          aSetting);
    }

    #endregion

    #region NunacePowerMicIIRewind
    /// <summary>
    /// Typed getter for NunacePowerMicIIRewind.
    /// </summary>
    public static NunacePowerMicIIRewind GetNunacePowerMicIIRewind(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(NunacePowerMicIIRewind).Name);
      ConfigSettingBase cfg = new NunacePowerMicIIRewind();
      cfg.CurrentValue = sSetting;
      return (NunacePowerMicIIRewind) cfg;
    }

    public static void CloneNunacePowerMicIIRewind(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(NunacePowerMicIIRewind).Name);
    }

    /// <summary>
    /// Writes NunacePowerMicIIRewind for one user.
    /// </summary>
    public static void SetNunacePowerMicIIRewind(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(NunacePowerMicIIRewind).Name,
          aSetting);
    }

    #endregion

    #region NunacePowerMicIIFastForward
    /// <summary>
    /// Typed getter for NunacePowerMicIIFastForward, keyed "NunacePowerMicIIFastForward".
    /// </summary>
    public static NunacePowerMicIIFastForward GetNunacePowerMicIIFastForward(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(NunacePowerMicIIFastForward).Name);
      ConfigSettingBase cfg = new NunacePowerMicIIFastForward();
      cfg.CurrentValue = sSetting;
      return (NunacePowerMicIIFastForward) cfg;
    }

    /// <summary>
    /// Copies NunacePowerMicIIFastForward from the source user to the destination user.
    /// </summary>
    public static void CloneNunacePowerMicIIFastForward(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(NunacePowerMicIIFastForward).Name);
    }

    public static void SetNunacePowerMicIIFastForward(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(NunacePowerMicIIFastForward).Name,
          aSetting);
    }

    #endregion

    #region NunacePowerMicIITabForward
    /// <summary>
    /// Typed getter for NunacePowerMicIITabForward.
    /// </summary>
    public static NunacePowerMicIITabForward GetNunacePowerMicIITabForward(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(NunacePowerMicIITabForward).Name);
      ConfigSettingBase cfg = new NunacePowerMicIITabForward();
      cfg.CurrentValue = sSetting;
      return (NunacePowerMicIITabForward) cfg;
    }

    public static void CloneNunacePowerMicIITabForward(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(NunacePowerMicIITabForward).Name);
    }

    /// <summary>
    /// Stores NunacePowerMicIITabForward; its partner NunacePowerMicIITabBackward has a separate
    /// entry.
    /// </summary>
    public static void SetNunacePowerMicIITabForward(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(NunacePowerMicIITabForward).Name,
          aSetting);
    }

    #endregion

    #region NunacePowerMicIITabBackward
    /// <summary>
    /// Typed getter for NunacePowerMicIITabBackward, the last setting handled in this part of
    /// Config.
    /// </summary>
    public static NunacePowerMicIITabBackward GetNunacePowerMicIITabBackward(
      DataTable aUserConfigTable, int aUserKey)
    {
      string sSetting = GetUserConfigValue(aUserConfigTable, aUserKey,
          typeof(NunacePowerMicIITabBackward).Name);
      ConfigSettingBase cfg = new NunacePowerMicIITabBackward();
      cfg.CurrentValue = sSetting;
      return (NunacePowerMicIITabBackward) cfg;
    }

    /// <summary>
    /// Copies NunacePowerMicIITabBackward in the direction from aSrcUserKey to aDstUserKey.
    /// </summary>
    public static void CloneNunacePowerMicIITabBackward(
      DataTable aUserConfigTable,
      int aSrcUserKey, int aDstUserKey)
    {
      CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey,
          typeof(NunacePowerMicIITabBackward).Name);
    }

    /// <summary>
    /// Writes NunacePowerMicIITabBackward under its type-name key, passing the string through
    /// unchanged.
    /// </summary>
    public static void SetNunacePowerMicIITabBackward(
      DataTable aUserConfigTable, int aUserKey,
      string aSetting)
    {
      SetUserConfigValue(aUserConfigTable, aUserKey, typeof(NunacePowerMicIITabBackward).Name,
          aSetting);
    }

    #endregion
  }
}
