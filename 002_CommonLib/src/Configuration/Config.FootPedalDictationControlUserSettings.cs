using CommonLib.Configuration.UserSettings;
using System.Data;

namespace CommonLib.Configuration
{
    /// <summary>
    /// Contains all configuration items available to the RIS system
    /// </summary>
    public partial class Config
    {
        #region NunacePowerMicIITranscribe

        /// <summary>
        /// Gets the NunacePowerMicIITranscribe
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static NunacePowerMicIITranscribe GetNunacePowerMicIITranscribe(DataTable aUserConfigTable, int aUserKey)
        {
            // The lookup key is nameof(NunacePowerMicIITranscribe), so the stored key is the class
            // name itself. Renaming the class, including correcting its spelling, changes the key
            // and leaves rows saved under the old name unread.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIITranscribe));
            // Each call builds a new setting object. Changing the returned object does not change
            // the table; only SetNunacePowerMicIITranscribe writes a value back.
            var setting = new NunacePowerMicIITranscribe();
            // The raw string from the table is handed over as is, with no parsing or defaulting
            // here. Any conversion or fallback for a missing value happens inside the setting type
            // or GetUserConfigValue.
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones NunacePowerMicIITranscribe from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneNunacePowerMicIITranscribe(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only this one key from the source user to the destination user, within the
            // same table. Other settings for the destination user are left untouched.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(NunacePowerMicIITranscribe));
        }

        /// <summary>
        /// Sets the NunacePowerMicIITranscribe
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetNunacePowerMicIITranscribe(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // The value is stored as a string, so the caller must format it the way the setting
            // type's CurrentValue expects to read it back.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIITranscribe), aSetting);
        }
        #endregion

        #region NunacePowerMicIICustomgLeft

        /// <summary>
        /// Gets the NunacePowerMicIICustomgLeft
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static NunacePowerMicIICustomgLeft GetNunacePowerMicIICustomgLeft(DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the literal class name, including the spelling "CustomgLeft". Renaming
            // the class would move the key, so rows saved under the current name would no longer
            // be found.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIICustomgLeft));
            // The result is a new object on every call and is not cached. Callers that need a
            // changed value must call SetNunacePowerMicIICustomgLeft.
            var setting = new NunacePowerMicIICustomgLeft();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones NunacePowerMicIICustomgLeft from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneNunacePowerMicIICustomgLeft(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the NunacePowerMicIICustomgLeft key between the two users.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(NunacePowerMicIICustomgLeft));
        }

        /// <summary>
        /// Sets the NunacePowerMicIICustomgLeft
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetNunacePowerMicIICustomgLeft(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // The key must match the one used in GetNunacePowerMicIICustomgLeft, and nameof keeps
            // the two in step.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIICustomgLeft), aSetting);
        }
        #endregion

        #region NunacePowerMicIICustomRight

        /// <summary>
        /// Gets the NunacePowerMicIICustomRight
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static NunacePowerMicIICustomRight GetNunacePowerMicIICustomRight(DataTable aUserConfigTable, int aUserKey)
        {
            // Lookup by class name. The matching Set and Clone methods use the same nameof, so all
            // three always address the same row.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIICustomRight));
            // This is a new instance. The table holds the only persistent copy of the value.
            var setting = new NunacePowerMicIICustomRight();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones NunacePowerMicIICustomRight from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneNunacePowerMicIICustomRight(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the NunacePowerMicIICustomRight key; other button mappings need their
            // own Clone calls.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(NunacePowerMicIICustomRight));
        }

        /// <summary>
        /// Sets the NunacePowerMicIICustomRight
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetNunacePowerMicIICustomRight(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // Writes the string unchanged under the NunacePowerMicIICustomRight key for this user.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIICustomRight), aSetting);
        }
        #endregion

        #region NunacePowerMicIIEnterSelect

        /// <summary>
        /// Gets the NunacePowerMicIIEnterSelect
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static NunacePowerMicIIEnterSelect GetNunacePowerMicIIEnterSelect(DataTable aUserConfigTable, int aUserKey)
        {
            // The stored key is the class name NunacePowerMicIIEnterSelect, so a type rename is
            // also a data-key rename.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIIEnterSelect));
            var setting = new NunacePowerMicIIEnterSelect();
            // The value is passed through unparsed and interpreted by the setting type.
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones NunacePowerMicIIEnterSelect from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneNunacePowerMicIIEnterSelect(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the NunacePowerMicIIEnterSelect key from the source user to the
            // destination user.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(NunacePowerMicIIEnterSelect));
        }

        /// <summary>
        /// Sets the NunacePowerMicIIEnterSelect
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetNunacePowerMicIIEnterSelect(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // Stored as text under the class-name key, and read back by
            // GetNunacePowerMicIIEnterSelect.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIIEnterSelect), aSetting);
        }
        #endregion

        #region NunacePowerMicIIScan

        /// <summary>
        /// Gets the NunacePowerMicIIScan
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static NunacePowerMicIIScan GetNunacePowerMicIIScan(DataTable aUserConfigTable, int aUserKey)
        {
            // The stored key is the class name NunacePowerMicIIScan. Get, Clone and Set must all
            // keep using the same nameof.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIIScan));
            var setting = new NunacePowerMicIIScan();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones NunacePowerMicIIScan from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneNunacePowerMicIIScan(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the NunacePowerMicIIScan key between users in this table.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(NunacePowerMicIIScan));
        }

        /// <summary>
        /// Sets the NunacePowerMicIIScan
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetNunacePowerMicIIScan(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(NunacePowerMicIIScan), aSetting);
        }
        #endregion

        #region FootPedalFunction1

        /// <summary>
        /// Gets the FootPedalFunction1
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static FootPedalFunction1 GetFootPedalFunction1(DataTable aUserConfigTable, int aUserKey)
        {
            // The four foot pedal functions are stored under separate keys, FootPedalFunction1
            // through FootPedalFunction4, taken from their class names. Reading one does not read
            // the others.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction1));
            var setting = new FootPedalFunction1();
            setting.CurrentValue = value;
            // Returns a new object whose CurrentValue is the raw stored string.
            return setting;
        }

        /// <summary>
        /// Clones FootPedalFunction1 from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneFootPedalFunction1(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only pedal function 1. Copying a whole pedal layout needs all four Clone
            // methods.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(FootPedalFunction1));
        }

        /// <summary>
        /// Sets the FootPedalFunction1
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetFootPedalFunction1(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // Writes pedal function 1 only; the other three keys are unchanged.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction1), aSetting);
        }
        #endregion

        #region FootPedalFunction2

        /// <summary>
        /// Gets the FootPedalFunction2
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static FootPedalFunction2 GetFootPedalFunction2(DataTable aUserConfigTable, int aUserKey)
        {
            // Uses its own key, FootPedalFunction2, independent of the other pedal functions.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction2));
            var setting = new FootPedalFunction2();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones FootPedalFunction2 from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneFootPedalFunction2(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only pedal function 2.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(FootPedalFunction2));
        }

        /// <summary>
        /// Sets the FootPedalFunction2
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetFootPedalFunction2(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction2), aSetting);
        }
        #endregion

        #region FootPedalFunction3

        /// <summary>
        /// Gets the FootPedalFunction3
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static FootPedalFunction3 GetFootPedalFunction3(DataTable aUserConfigTable, int aUserKey)
        {
            // Uses its own key, FootPedalFunction3.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction3));
            var setting = new FootPedalFunction3();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones FootPedalFunction3 from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneFootPedalFunction3(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only pedal function 3.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(FootPedalFunction3));
        }

        /// <summary>
        /// Sets the FootPedalFunction3
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetFootPedalFunction3(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction3), aSetting);
        }
        #endregion

        #region FootPedalFunction4

        /// <summary>
        /// Gets the FootPedalFunction4
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static FootPedalFunction4 GetFootPedalFunction4(DataTable aUserConfigTable, int aUserKey)
        {
            // Uses its own key, FootPedalFunction4.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction4));
            var setting = new FootPedalFunction4();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones FootPedalFunction4 from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneFootPedalFunction4(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only pedal function 4.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(FootPedalFunction4));
        }

        /// <summary>
        /// Sets the FootPedalFunction4
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetFootPedalFunction4(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(FootPedalFunction4), aSetting);
        }
        #endregion

        #region BeepOnRecordStart

        /// <summary>
        /// Gets the BeepOnRecordStart
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static BeepOnRecordStart GetBeepOnRecordStart(DataTable aUserConfigTable, int aUserKey)
        {
            // Start and stop beeps are kept under separate keys, so one can be changed without the
            // other.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(BeepOnRecordStart));
            var setting = new BeepOnRecordStart();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones BeepOnRecordStart from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneBeepOnRecordStart(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the record-start beep setting; BeepOnRecordStop is cloned separately.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(BeepOnRecordStart));
        }

        /// <summary>
        /// Sets the BeepOnRecordStart
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetBeepOnRecordStart(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(BeepOnRecordStart), aSetting);
        }
        #endregion

        #region BeepOnRecordStop

        /// <summary>
        /// Gets the BeepOnRecordStop
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static BeepOnRecordStop GetBeepOnRecordStop(DataTable aUserConfigTable, int aUserKey)
        {
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(BeepOnRecordStop));
            var setting = new BeepOnRecordStop();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones BeepOnRecordStop from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneBeepOnRecordStop(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the record-stop beep setting.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(BeepOnRecordStop));
        }

        /// <summary>
        /// Sets the BeepOnRecordStop
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetBeepOnRecordStop(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(BeepOnRecordStop), aSetting);
        }
        #endregion

        #region DocumentViewerScrollWheelZoom

        /// <summary>
        /// Gets the DocumentViewerScrollWheelZoom
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DocumentViewerScrollWheelZoom GetDocumentViewerScrollWheelZoom(DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the class name DocumentViewerScrollWheelZoom. It sits with the dictation
            // settings but is stored and cloned the same way.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DocumentViewerScrollWheelZoom));
            var setting = new DocumentViewerScrollWheelZoom();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DocumentViewerScrollWheelZoom from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDocumentViewerScrollWheelZoom(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DocumentViewerScrollWheelZoom));
        }

        /// <summary>
        /// Sets the DocumentViewerScrollWheelZoom
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDocumentViewerScrollWheelZoom(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DocumentViewerScrollWheelZoom), aSetting);
        }
        #endregion

        #region DictationControlOrientation

        /// <summary>
        /// Gets the DictationControlOrientation
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlOrientation GetDictationControlOrientation(DataTable aUserConfigTable, int aUserKey)
        {
            // Orientation, location, width and minimized mode are separate keys, so the control's
            // layout is split across several rows per user.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlOrientation));
            var setting = new DictationControlOrientation();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlOrientation from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlOrientation(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the orientation. The location, width and mode keys each need their own
            // Clone calls to reproduce a full layout.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlOrientation));
        }

        /// <summary>
        /// Sets the DictationControlOrientation
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlOrientation(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlOrientation), aSetting);
        }
        #endregion

        #region DictationControlModeMinimized

        /// <summary>
        /// Gets the DictationControlModeMinimized
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlModeMinimized GetDictationControlModeMinimized(DataTable aUserConfigTable, int aUserKey)
        {
            // The raw string is returned unchanged; how it maps to minimized or normal mode
            // depends on the setting type.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlModeMinimized));
            var setting = new DictationControlModeMinimized();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlModeMinimized from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlModeMinimized(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlModeMinimized));
        }

        /// <summary>
        /// Sets the DictationControlModeMinimized
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlModeMinimized(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlModeMinimized), aSetting);
        }
        #endregion

        #region DictationControlLocation

        /// <summary>
        /// Gets the DictationControlLocation
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlLocation GetDictationControlLocation(DataTable aUserConfigTable, int aUserKey)
        {
            // The location is kept as a single string, and any conversion to coordinates happens
            // outside this method.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlLocation));
            var setting = new DictationControlLocation();
            setting.CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlLocation from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlLocation(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlLocation));
        }

        /// <summary>
        /// Sets the DictationControlLocation
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlLocation(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // The caller must write the location in the same text form the setting type reads
            // back.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlLocation), aSetting);
        }
        #endregion

        #region DictationControlWidth

        /// <summary>
        /// Gets the DictationControlWidth
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlWidth GetDictationControlWidth(DataTable aUserConfigTable, int aUserKey)
        {
            // The width is stored as text and is not parsed or range-checked here.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlWidth));
            var setting = new DictationControlWidth();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlWidth from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlWidth(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlWidth));
        }

        /// <summary>
        /// Sets the DictationControlWidth
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlWidth(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // No numeric validation is done here; any string is written as is.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlWidth), aSetting);
        }
        #endregion

        #region DictationControlAlwaysOnTop

        /// <summary>
        /// Gets the DictationControlAlwaysOnTop
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlAlwaysOnTop GetDictationControlAlwaysOnTop(DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the class name DictationControlAlwaysOnTop, and the value is passed
            // through unparsed.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlAlwaysOnTop));
            var setting = new DictationControlAlwaysOnTop();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlAlwaysOnTop from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlAlwaysOnTop(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlAlwaysOnTop));
        }

        /// <summary>
        /// Sets the DictationControlAlwaysOnTop
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlAlwaysOnTop(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlAlwaysOnTop), aSetting);
        }
        #endregion

        #region DictationControlReturnToRisAfterAction

        /// <summary>
        /// Gets the DictationControlReturnToRisAfterAction
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlReturnToRisAfterAction GetDictationControlReturnToRisAfterAction(DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the full class name DictationControlReturnToRisAfterAction, so shortening
            // the type name would orphan saved rows.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlReturnToRisAfterAction));
            var setting = new DictationControlReturnToRisAfterAction();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlReturnToRisAfterAction from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlReturnToRisAfterAction(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlReturnToRisAfterAction));
        }

        /// <summary>
        /// Sets the DictationControlReturnToRisAfterAction
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlReturnToRisAfterAction(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlReturnToRisAfterAction), aSetting);
        }
        #endregion

        #region DictationControlEnableRwdFfdPlayBack

        /// <summary>
        /// Gets the DictationControlEnableRwdFfdPlayBack
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlEnableRwdFfdPlayBack GetDictationControlEnableRwdFfdPlayBack(DataTable aUserConfigTable, int aUserKey)
        {
            // Rewind/fast-forward playback and auto-playback after rewind are two independent
            // keys.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlEnableRwdFfdPlayBack));
            var setting = new DictationControlEnableRwdFfdPlayBack();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlEnableRwdFfdPlayBack from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlEnableRwdFfdPlayBack(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only this playback flag. DictationControlEnableRwdAutoPlayBack is cloned on
            // its own.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlEnableRwdFfdPlayBack));
        }

        /// <summary>
        /// Sets the DictationControlEnableRwdFfdPlayBack
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlEnableRwdFfdPlayBack(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlEnableRwdFfdPlayBack), aSetting);
        }
        #endregion

        #region DictationControlEnableRwdAutoPlayBack

        /// <summary>
        /// Gets the DictationControlEnableRwdAutoPlayBack
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlEnableRwdAutoPlayBack GetDictationControlEnableRwdAutoPlayBack(DataTable aUserConfigTable, int aUserKey)
        {
            // Independent of DictationControlEnableRwdFfdPlayBack, each has its own row.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlEnableRwdAutoPlayBack));
            var setting = new DictationControlEnableRwdAutoPlayBack();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlEnableRwdAutoPlayBack from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlEnableRwdAutoPlayBack(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlEnableRwdAutoPlayBack));
        }

        /// <summary>
        /// Sets the DictationControlEnableRwdAutoPlayBack
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlEnableRwdAutoPlayBack(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlEnableRwdAutoPlayBack), aSetting);
        }
        #endregion

        #region DictationControlAutoRewindOnPlayBackSeconds

        /// <summary>
        /// Gets the DictationControlAutoRewindOnPlayBackSeconds
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static DictationControlAutoRewindOnPlayBackSeconds GetDictationControlAutoRewindOnPlayBackSeconds(DataTable aUserConfigTable, int aUserKey)
        {
            // The seconds value is returned as the stored string, and conversion to a number is
            // left to the setting type.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlAutoRewindOnPlayBackSeconds));
            var setting = new DictationControlAutoRewindOnPlayBackSeconds();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones DictationControlAutoRewindOnPlayBackSeconds from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneDictationControlAutoRewindOnPlayBackSeconds(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(DictationControlAutoRewindOnPlayBackSeconds));
        }

        /// <summary>
        /// Sets the DictationControlAutoRewindOnPlayBackSeconds
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetDictationControlAutoRewindOnPlayBackSeconds(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // The number of seconds is written as text, and nothing here rejects negative or
            // non-numeric input.
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(DictationControlAutoRewindOnPlayBackSeconds), aSetting);
        }
        #endregion

        #region LaunchRisToTray

        /// <summary>
        /// Gets the LaunchRisToTray
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static LaunchRisToTray GetLaunchRisToTray(DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the class name LaunchRisToTray, and the value is read per user from this
            // table.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(LaunchRisToTray));
            var setting = new LaunchRisToTray();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones LaunchRisToTray from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneLaunchRisToTray(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(LaunchRisToTray));
        }

        /// <summary>
        /// Sets the LaunchRisToTray
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetLaunchRisToTray(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(LaunchRisToTray), aSetting);
        }
        #endregion

        #region LateralityCheck

        /// <summary>
        /// Gets the LateralityCheck
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static LateralityCheck GetLateralityCheck(DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the class name LateralityCheck, and the raw value is passed through
            // unparsed.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(LateralityCheck));
            var setting = new LateralityCheck();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones LateralityCheck from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneLateralityCheck(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(LateralityCheck));
        }

        /// <summary>
        /// Sets the LateralityCheck
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetLateralityCheck(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(LateralityCheck), aSetting);
        }
        #endregion

        #region Interactive

        /// <summary>
        /// Gets the Interactive
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static Interactive GetInteractive(DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the class name Interactive.
            var value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(Interactive));
            var setting = new Interactive();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones Interactive from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneInteractive(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(Interactive));
        }

        /// <summary>
        /// Sets the Interactive
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetInteractive(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(Interactive), aSetting);
        }
        #endregion

        #region RecognizerAutoDownload

        /// <summary>
        /// Gets the RecognizerAutoDownload
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static RecognizerAutoDownload GetRecognizerAutoDownload(System.Data.DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the class name RecognizerAutoDownload. The same lookup pattern is used
            // here, written with explicit types.
            string value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(RecognizerAutoDownload));
            RecognizerAutoDownload setting = new RecognizerAutoDownload();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones RecognizerAutoDownload from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneRecognizerAutoDownload(System.Data.DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the RecognizerAutoDownload key between users.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(RecognizerAutoDownload));
        }

        /// <summary>
        /// Sets the RecognizerAutoDownload
        /// </summary>
        /// <param name="aUserConfigTable">User Config Table</param>
        /// <param name="aUserKey">User key</param>
        /// <param name="aSetting">New setting value</param>
        public static void SetRecognizerAutoDownload(System.Data.DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            Config.SetUserConfigValue(aUserConfigTable, aUserKey, nameof(RecognizerAutoDownload), aSetting);
        }
        #endregion

        #region AbbreviateMeasurements

        /// <summary>
        /// Gets the AbbreviateMeasurements
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aUserKey">User key</param>
        public static AbbreviateMeasurements GetAbbreviateMeasurements(System.Data.DataTable aUserConfigTable, int aUserKey)
        {
            // The key is the class name AbbreviateMeasurements, and the raw string is handed to
            // the setting type.
            string value = Config.GetUserConfigValue(aUserConfigTable, aUserKey, nameof(AbbreviateMeasurements));
            AbbreviateMeasurements setting = new AbbreviateMeasurements();
            ((ConfigSettingBase)setting).CurrentValue = value;
            return setting;
        }

        /// <summary>
        /// Clones AbbreviateMeasurements from one user config to another
        /// </summary>
        /// <param name="aUserConfigTable">User config table</param>
        /// <param name="aSrcUserKey">Source user key</param>
        /// <param name="aDstUserKey">Dest user key</param>
        public static void CloneAbbreviateMeasurements(System.Data.DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Copies only the AbbreviateMeasurements key from the source user to the destination
            // user.
            Config.CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, nameof(AbbreviateMeasurements));
        }
        #endregion

    }
}
