/*
 * Reads, writes and copies per-user settings held in a caller-supplied DataTable, with one
 * Get/Clone/Set trio for most setting classes under UserSettings. Every method finds its entry by
 * the setting class's simple type name, so the class name is the stored key, and renaming a class
 * changes which stored entries it reaches. Get methods fetch the stored string through
 * GetUserConfigValue and load it into a new instance of the matching setting class. Set methods
 * pass a raw string to SetUserConfigValue. Clone methods ask CloneUserConfig to copy one named
 * setting from a source user key to a destination user key. This part of the class keeps no state
 * of its own; the table is passed in on every call.
 */
using System.Data;

namespace CommonLib.Configuration
{
	public partial class Config
	{

		/// <summary>
		/// Stores aSetting as this user's AbbreviateMeasurements value. The string is passed on
		/// exactly as given, and this method neither parses nor checks it.
		/// </summary>
		public static void SetAbbreviateMeasurements(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			// typeof(...).Name returns only the simple class name, here "AbbreviateMeasurements",
			// with no namespace or enclosing type. That string is the key used in the table.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.AbbreviateMeasurements).Name, aSetting);
		}


		/// <summary>
		/// Builds this user's EnableInteractiveCorrectionDialog setting. It reads the stored string
		/// under the class name and loads it into a new instance, so the returned object interprets
		/// the raw value in whatever way that setting class defines.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.EnableInteractiveCorrectionDialog GetEnableInteractiveCorrectionDialog(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.EnableInteractiveCorrectionDialog).Name);

			// The new object is typed as ConfigSettingBase here, so the CurrentValue assignment on
			// the next line goes through the base-class member.
			ConfigSettingBase t = new UserSettings.EnableInteractiveCorrectionDialog();
			// setValue is whatever GetUserConfigValue returned, including for a user or key with
			// no stored entry. Handling of such a value is left to the setting class.
			t.CurrentValue = setValue;

			// This cast cannot fail, because t was created as this exact type three lines above.
			// It only restores the concrete return type.
			return (UserSettings.EnableInteractiveCorrectionDialog)t;
		}


		/// <summary>
		/// Copies this one setting from aSrcUserKey to aDstUserKey in the same table. Only this
		/// setting's name is passed, so copying a user's whole profile takes one Clone call per
		/// setting.
		/// </summary>
		public static void CloneEnableInteractiveCorrectionDialog(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.EnableInteractiveCorrectionDialog).Name);
		}

		/// <summary>
		/// Takes a string rather than the setting object. A caller holding the object returned by
		/// Get must turn it back into a string before saving it here.
		/// </summary>
		public static void SetEnableInteractiveCorrectionDialog(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.EnableInteractiveCorrectionDialog).Name, aSetting);
		}


		/// <summary>
		/// Same read pattern as the other getters. The key passed is the string
		/// "OptimizeFieldNavigation".
		/// </summary>
		public static CommonLib.Configuration.UserSettings.OptimizeFieldNavigation GetOptimizeFieldNavigation(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.OptimizeFieldNavigation).Name);

			ConfigSettingBase t = new UserSettings.OptimizeFieldNavigation();
			// Assigning CurrentValue is the only step that ties the new object to the stored data;
			// without it, the caller would get the class's own initial state.
			t.CurrentValue = setValue;

			return (UserSettings.OptimizeFieldNavigation)t;
		}


		/// <summary>
		/// Source and destination share aUserConfigTable, so a clone between two users works within
		/// one table and cannot copy across tables.
		/// </summary>
		public static void CloneOptimizeFieldNavigation(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.OptimizeFieldNavigation).Name);
		}

		/// <summary>
		/// The key "OptimizeFieldNavigation" must match the one the getter uses, and it does
		/// because both take it from the same typeof expression.
		/// </summary>
		public static void SetOptimizeFieldNavigation(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.OptimizeFieldNavigation).Name, aSetting);
		}


		/// <summary>
		/// Loads the InsertTextAtCurrentCaretLocation value for aUserKey into a new setting object.
		/// Each call creates a fresh instance, so changing the returned object does not change the
		/// table.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.InsertTextAtCurrentCaretLocation GetInsertTextAtCurrentCaretLocation(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.InsertTextAtCurrentCaretLocation).Name);

			// Created through the parameterless constructor, so any default the class sets there
			// is in place before CurrentValue replaces the value.
			ConfigSettingBase t = new UserSettings.InsertTextAtCurrentCaretLocation();
			t.CurrentValue = setValue;

			return (UserSettings.InsertTextAtCurrentCaretLocation)t;
		}


		/// <summary>
		/// Clones the InsertTextAtCurrentCaretLocation entry under the same name string that Get
		/// and Set use, so the copied value is the one the destination user's getter will then
		/// read.
		/// </summary>
		public static void CloneInsertTextAtCurrentCaretLocation(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.InsertTextAtCurrentCaretLocation).Name);
		}

		/// <summary>
		/// Writes aSetting for aUserKey under "InsertTextAtCurrentCaretLocation". To read the new
		/// value, call the getter again; any object returned earlier still holds the old value.
		/// </summary>
		public static void SetInsertTextAtCurrentCaretLocation(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.InsertTextAtCurrentCaretLocation).Name, aSetting);
		}


		/// <summary>
		/// Reads the FileListener setting. The key is "FileListener", so changing that class name
		/// would stop this getter from finding values stored under the old name.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.FileListener GetFileListener(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.FileListener).Name);

			// The object is built and filled the same way as in every other getter in this class.
			ConfigSettingBase t = new UserSettings.FileListener();
			t.CurrentValue = setValue;

			return (UserSettings.FileListener)t;
		}


		/// <summary>
		/// Copies the FileListener value between users through CloneUserConfig.
		/// </summary>
		public static void CloneFileListener(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.FileListener).Name);
		}

		/// <summary>
		/// Stores the FileListener string for one user.
		/// </summary>
		public static void SetFileListener(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.FileListener).Name, aSetting);
		}


		/// <summary>
		/// Reads the TCPListener setting. typeof gives the key "TCPListener" with its letter case
		/// unchanged.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.TCPListener GetTCPListener(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.TCPListener).Name);

			ConfigSettingBase t = new UserSettings.TCPListener();
			t.CurrentValue = setValue;

			// The cast back from ConfigSettingBase is needed only because t was declared as the
			// base type.
			return (UserSettings.TCPListener)t;
		}


		/// <summary>
		/// Copies the TCPListener value from aSrcUserKey to aDstUserKey.
		/// </summary>
		public static void CloneTCPListener(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.TCPListener).Name);
		}

		/// <summary>
		/// Stores the TCPListener string as given. Any numeric or structured content is not
		/// validated in this method.
		/// </summary>
		public static void SetTCPListener(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.TCPListener).Name, aSetting);
		}


		/// <summary>
		/// Reads SpeechCommandThreshold. Although the name suggests a number, this method handles
		/// it only as a string and leaves any conversion to the setting class.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.SpeechCommandThreshold GetSpeechCommandThreshold(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.SpeechCommandThreshold).Name);

			ConfigSettingBase t = new UserSettings.SpeechCommandThreshold();
			// If the stored text is not in the form the setting class expects, whatever happens
			// next is decided by that class's CurrentValue logic, not here.
			t.CurrentValue = setValue;

			return (UserSettings.SpeechCommandThreshold)t;
		}


		/// <summary>
		/// Copies the SpeechCommandThreshold entry between two user keys of the same table.
		/// </summary>
		public static void CloneSpeechCommandThreshold(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.SpeechCommandThreshold).Name);
		}

		/// <summary>
		/// Stores SpeechCommandThreshold as text. A caller saving a number must format it to a
		/// string first.
		/// </summary>
		public static void SetSpeechCommandThreshold(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.SpeechCommandThreshold).Name, aSetting);
		}


		/// <summary>
		/// Reads LoadAudioWhenSigning for one user and returns it wrapped in its setting class.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.LoadAudioWhenSigning GetLoadAudioWhenSigning(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.LoadAudioWhenSigning).Name);

			ConfigSettingBase t = new UserSettings.LoadAudioWhenSigning();
			t.CurrentValue = setValue;

			return (UserSettings.LoadAudioWhenSigning)t;
		}


		/// <summary>
		/// Copies LoadAudioWhenSigning from one user to another. Pass the source first and the
		/// destination second, because the two int parameters can be swapped without any compile
		/// error.
		/// </summary>
		public static void CloneLoadAudioWhenSigning(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.LoadAudioWhenSigning).Name);
		}

		/// <summary>
		/// Stores LoadAudioWhenSigning under the key "LoadAudioWhenSigning".
		/// </summary>
		public static void SetLoadAudioWhenSigning(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.LoadAudioWhenSigning).Name, aSetting);
		}


		/// <summary>
		/// Reads LoadImagesWhenSigning. This follows the same pattern as LoadAudioWhenSigning but
		/// uses its own key, so the two are stored separately.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.LoadImagesWhenSigning GetLoadImagesWhenSigning(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.LoadImagesWhenSigning).Name);

			ConfigSettingBase t = new UserSettings.LoadImagesWhenSigning();
			t.CurrentValue = setValue;

			return (UserSettings.LoadImagesWhenSigning)t;
		}


		/// <summary>
		/// Copies LoadImagesWhenSigning to the destination user.
		/// </summary>
		public static void CloneLoadImagesWhenSigning(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.LoadImagesWhenSigning).Name);
		}

		/// <summary>
		/// Stores LoadImagesWhenSigning for aUserKey.
		/// </summary>
		public static void SetLoadImagesWhenSigning(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.LoadImagesWhenSigning).Name, aSetting);
		}


		/// <summary>
		/// Reads WriteXMLFile. Its key is "WriteXMLFile", which differs from "WriteXMLFilePath"
		/// below, so each is stored separately even though one name starts with the other.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.WriteXMLFile GetWriteXMLFile(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.WriteXMLFile).Name);

			ConfigSettingBase t = new UserSettings.WriteXMLFile();
			t.CurrentValue = setValue;

			return (UserSettings.WriteXMLFile)t;
		}


		/// <summary>
		/// Copies the WriteXMLFile value only. WriteXMLFilePath has its own Clone method and must
		/// be copied separately.
		/// </summary>
		public static void CloneWriteXMLFile(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.WriteXMLFile).Name);
		}

		/// <summary>
		/// Stores WriteXMLFile. Saving it does not also save WriteXMLFilePath.
		/// </summary>
		public static void SetWriteXMLFile(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.WriteXMLFile).Name, aSetting);
		}


		/// <summary>
		/// Reads WriteXMLFilePath as a string wrapped in its setting class. This method does not
		/// check the path against the file system.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.WriteXMLFilePath GetWriteXMLFilePath(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.WriteXMLFilePath).Name);

			ConfigSettingBase t = new UserSettings.WriteXMLFilePath();
			t.CurrentValue = setValue;

			return (UserSettings.WriteXMLFilePath)t;
		}


		/// <summary>
		/// Copies the WriteXMLFilePath string from the source user to the destination user.
		/// </summary>
		public static void CloneWriteXMLFilePath(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.WriteXMLFilePath).Name);
		}

		/// <summary>
		/// Stores WriteXMLFilePath exactly as given, with no trimming or path normalisation in this
		/// method.
		/// </summary>
		public static void SetWriteXMLFilePath(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.WriteXMLFilePath).Name, aSetting);
		}


		/// <summary>
		/// Reads WriteGenericAccessionXMLFile under the key "WriteGenericAccessionXMLFile".
		/// </summary>
		public static CommonLib.Configuration.UserSettings.WriteGenericAccessionXMLFile GetWriteGenericAccessionXMLFile(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.WriteGenericAccessionXMLFile).Name);

			ConfigSettingBase t = new UserSettings.WriteGenericAccessionXMLFile();
			t.CurrentValue = setValue;

			return (UserSettings.WriteGenericAccessionXMLFile)t;
		}


		/// <summary>
		/// Copies WriteGenericAccessionXMLFile between users. Its path has a separate key and a
		/// separate Clone method.
		/// </summary>
		public static void CloneWriteGenericAccessionXMLFile(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.WriteGenericAccessionXMLFile).Name);
		}

		/// <summary>
		/// Stores WriteGenericAccessionXMLFile for one user.
		/// </summary>
		public static void SetWriteGenericAccessionXMLFile(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.WriteGenericAccessionXMLFile).Name, aSetting);
		}


		/// <summary>
		/// Reads WriteGenericAccessionXMLFilePath. The full class name is the key, so it never
		/// collides with the shorter "WriteGenericAccessionXMLFile".
		/// </summary>
		public static CommonLib.Configuration.UserSettings.WriteGenericAccessionXMLFilePath GetWriteGenericAccessionXMLFilePath(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.WriteGenericAccessionXMLFilePath).Name);

			ConfigSettingBase t = new UserSettings.WriteGenericAccessionXMLFilePath();
			t.CurrentValue = setValue;

			return (UserSettings.WriteGenericAccessionXMLFilePath)t;
		}


		/// <summary>
		/// Copies WriteGenericAccessionXMLFilePath to aDstUserKey.
		/// </summary>
		public static void CloneWriteGenericAccessionXMLFilePath(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.WriteGenericAccessionXMLFilePath).Name);
		}

		/// <summary>
		/// Stores WriteGenericAccessionXMLFilePath as given.
		/// </summary>
		public static void SetWriteGenericAccessionXMLFilePath(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.WriteGenericAccessionXMLFilePath).Name, aSetting);
		}


		/// <summary>
		/// Reads RwdFwdSpeed under the key "RwdFwdSpeed" and wraps it in its setting class.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.RwdFwdSpeed GetRwdFwdSpeed(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.RwdFwdSpeed).Name);

			ConfigSettingBase t = new UserSettings.RwdFwdSpeed();
			t.CurrentValue = setValue;

			return (UserSettings.RwdFwdSpeed)t;
		}


		/// <summary>
		/// Copies RwdFwdSpeed from the source user to the destination user.
		/// </summary>
		public static void CloneRwdFwdSpeed(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.RwdFwdSpeed).Name);
		}

		/// <summary>
		/// Stores RwdFwdSpeed as a string. Any numeric meaning is not checked here.
		/// </summary>
		public static void SetRwdFwdSpeed(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.RwdFwdSpeed).Name, aSetting);
		}


		/// <summary>
		/// Reads ButtonProtocolSaveDefaultAction for aUserKey.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.ButtonProtocolSaveDefaultAction GetButtonProtocolSaveDefaultAction(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.ButtonProtocolSaveDefaultAction).Name);

			ConfigSettingBase t = new UserSettings.ButtonProtocolSaveDefaultAction();
			t.CurrentValue = setValue;

			return (UserSettings.ButtonProtocolSaveDefaultAction)t;
		}


		/// <summary>
		/// Copies ButtonProtocolSaveDefaultAction to another user.
		/// </summary>
		public static void CloneButtonProtocolSaveDefaultAction(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.ButtonProtocolSaveDefaultAction).Name);
		}

		/// <summary>
		/// Stores ButtonProtocolSaveDefaultAction.
		/// </summary>
		public static void SetButtonProtocolSaveDefaultAction(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ButtonProtocolSaveDefaultAction).Name, aSetting);
		}


		/// <summary>
		/// Reads RadButtonViewImagesAndPatientFolderDefaultAction. The key is the whole class name,
		/// which is long; it is passed through unchanged, without shortening.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.RadButtonViewImagesAndPatientFolderDefaultAction GetRadButtonViewImagesAndPatientFolderDefaultAction(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.RadButtonViewImagesAndPatientFolderDefaultAction).Name);

			ConfigSettingBase t = new UserSettings.RadButtonViewImagesAndPatientFolderDefaultAction();
			t.CurrentValue = setValue;

			return (UserSettings.RadButtonViewImagesAndPatientFolderDefaultAction)t;
		}


		/// <summary>
		/// Copies RadButtonViewImagesAndPatientFolderDefaultAction between users.
		/// </summary>
		public static void CloneRadButtonViewImagesAndPatientFolderDefaultAction(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.RadButtonViewImagesAndPatientFolderDefaultAction).Name);
		}

		/// <summary>
		/// Stores RadButtonViewImagesAndPatientFolderDefaultAction.
		/// </summary>
		public static void SetRadButtonViewImagesAndPatientFolderDefaultAction(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.RadButtonViewImagesAndPatientFolderDefaultAction).Name, aSetting);
		}


		/// <summary>
		/// Reads ButtonSkipDefaultActionProtocol. Its words come in a different order from
		/// ButtonProtocolSaveDefaultAction, and the key follows this class name exactly.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.ButtonSkipDefaultActionProtocol GetButtonSkipDefaultActionProtocol(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.ButtonSkipDefaultActionProtocol).Name);

			ConfigSettingBase t = new UserSettings.ButtonSkipDefaultActionProtocol();
			t.CurrentValue = setValue;

			return (UserSettings.ButtonSkipDefaultActionProtocol)t;
		}


		/// <summary>
		/// Copies ButtonSkipDefaultActionProtocol to aDstUserKey.
		/// </summary>
		public static void CloneButtonSkipDefaultActionProtocol(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.ButtonSkipDefaultActionProtocol).Name);
		}

		/// <summary>
		/// Stores ButtonSkipDefaultActionProtocol.
		/// </summary>
		public static void SetButtonSkipDefaultActionProtocol(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ButtonSkipDefaultActionProtocol).Name, aSetting);
		}


		/// <summary>
		/// Reads AuthorizedToOrderReviewedDate. It comes back as a string inside its setting class,
		/// and this method parses no date.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.AuthorizedToOrderReviewedDate GetAuthorizedToOrderReviewedDate(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.AuthorizedToOrderReviewedDate).Name);

			ConfigSettingBase t = new UserSettings.AuthorizedToOrderReviewedDate();
			t.CurrentValue = setValue;

			return (UserSettings.AuthorizedToOrderReviewedDate)t;
		}


		/// <summary>
		/// Copies AuthorizedToOrderReviewedDate. This copies the source user's stored value
		/// unchanged; it does not write a new date.
		/// </summary>
		public static void CloneAuthorizedToOrderReviewedDate(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.AuthorizedToOrderReviewedDate).Name);
		}

		/// <summary>
		/// Stores AuthorizedToOrderReviewedDate as text. The caller chooses the format, because
		/// this method does not format a date.
		/// </summary>
		public static void SetAuthorizedToOrderReviewedDate(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.AuthorizedToOrderReviewedDate).Name, aSetting);
		}


		/// <summary>
		/// Reads AuthorizedToOrderEnabled. It is kept separately from
		/// AuthorizedToOrderReviewedDate, and neither method reads the other.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.AuthorizedToOrderEnabled GetAuthorizedToOrderEnabled(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.AuthorizedToOrderEnabled).Name);

			ConfigSettingBase t = new UserSettings.AuthorizedToOrderEnabled();
			t.CurrentValue = setValue;

			return (UserSettings.AuthorizedToOrderEnabled)t;
		}


		/// <summary>
		/// Copies AuthorizedToOrderEnabled only. Copying the matching reviewed date needs its own
		/// Clone call.
		/// </summary>
		public static void CloneAuthorizedToOrderEnabled(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.AuthorizedToOrderEnabled).Name);
		}

		/// <summary>
		/// Stores AuthorizedToOrderEnabled for one user.
		/// </summary>
		public static void SetAuthorizedToOrderEnabled(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.AuthorizedToOrderEnabled).Name, aSetting);
		}


		/// <summary>
		/// Reads EnableAutomaticPasswordReset for aUserKey.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.EnableAutomaticPasswordReset GetEnableAutomaticPasswordReset(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.EnableAutomaticPasswordReset).Name);

			ConfigSettingBase t = new UserSettings.EnableAutomaticPasswordReset();
			t.CurrentValue = setValue;

			return (UserSettings.EnableAutomaticPasswordReset)t;
		}


		/// <summary>
		/// Copies EnableAutomaticPasswordReset from the source user to the destination user.
		/// </summary>
		public static void CloneEnableAutomaticPasswordReset(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.EnableAutomaticPasswordReset).Name);
		}

		/// <summary>
		/// Stores EnableAutomaticPasswordReset as given.
		/// </summary>
		public static void SetEnableAutomaticPasswordReset(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.EnableAutomaticPasswordReset).Name, aSetting);
		}


		/// <summary>
		/// Reads DefaultExamStatus under the key "DefaultExamStatus".
		/// </summary>
		public static CommonLib.Configuration.UserSettings.DefaultExamStatus GetDefaultExamStatus(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultExamStatus).Name);

			ConfigSettingBase t = new UserSettings.DefaultExamStatus();
			t.CurrentValue = setValue;

			return (UserSettings.DefaultExamStatus)t;
		}


		/// <summary>
		/// Copies DefaultExamStatus between users.
		/// </summary>
		public static void CloneDefaultExamStatus(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.DefaultExamStatus).Name);
		}

		/// <summary>
		/// Stores DefaultExamStatus.
		/// </summary>
		public static void SetDefaultExamStatus(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultExamStatus).Name, aSetting);
		}


		/// <summary>
		/// Reads DefaultImageViewer for aUserKey.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.DefaultImageViewer GetDefaultImageViewer(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultImageViewer).Name);

			ConfigSettingBase t = new UserSettings.DefaultImageViewer();
			t.CurrentValue = setValue;

			return (UserSettings.DefaultImageViewer)t;
		}


		/// <summary>
		/// Copies DefaultImageViewer to the destination user.
		/// </summary>
		public static void CloneDefaultImageViewer(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.DefaultImageViewer).Name);
		}

		/// <summary>
		/// Stores DefaultImageViewer.
		/// </summary>
		public static void SetDefaultImageViewer(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultImageViewer).Name, aSetting);
		}


		/// <summary>
		/// Reads DefaultFilterTimeFrame as a string inside its setting class.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.DefaultFilterTimeFrame GetDefaultFilterTimeFrame(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultFilterTimeFrame).Name);

			ConfigSettingBase t = new UserSettings.DefaultFilterTimeFrame();
			t.CurrentValue = setValue;

			return (UserSettings.DefaultFilterTimeFrame)t;
		}


		/// <summary>
		/// Copies DefaultFilterTimeFrame between users.
		/// </summary>
		public static void CloneDefaultFilterTimeFrame(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.DefaultFilterTimeFrame).Name);
		}

		/// <summary>
		/// Stores DefaultFilterTimeFrame.
		/// </summary>
		public static void SetDefaultFilterTimeFrame(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultFilterTimeFrame).Name, aSetting);
		}


		/// <summary>
		/// Reads DefaultAutoRefresh. It has its own key, separate from the two portal-specific
		/// auto-refresh settings below.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.DefaultAutoRefresh GetDefaultAutoRefresh(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultAutoRefresh).Name);

			ConfigSettingBase t = new UserSettings.DefaultAutoRefresh();
			t.CurrentValue = setValue;

			return (UserSettings.DefaultAutoRefresh)t;
		}


		/// <summary>
		/// Copies DefaultAutoRefresh only. The portal auto-refresh values are copied by their own
		/// Clone methods.
		/// </summary>
		public static void CloneDefaultAutoRefresh(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.DefaultAutoRefresh).Name);
		}

		/// <summary>
		/// Stores DefaultAutoRefresh. This does not change either portal auto-refresh setting.
		/// </summary>
		public static void SetDefaultAutoRefresh(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.DefaultAutoRefresh).Name, aSetting);
		}


		/// <summary>
		/// Reads UtilizationManagerPortalOrderAutoRefresh under its full class name.
		/// </summary>
		public static CommonLib.Configuration.UserSettings.UtilizationManagerPortalOrderAutoRefresh GetUtilizationManagerPortalOrderAutoRefresh(DataTable aUserConfigTable, int aUserKey)
		{
			string setValue = GetUserConfigValue
				(aUserConfigTable, aUserKey, typeof(UserSettings.UtilizationManagerPortalOrderAutoRefresh).Name);

			ConfigSettingBase t = new UserSettings.UtilizationManagerPortalOrderAutoRefresh();
			t.CurrentValue = setValue;

			return (UserSettings.UtilizationManagerPortalOrderAutoRefresh)t;
		}


		/// <summary>
		/// Copies UtilizationManagerPortalOrderAutoRefresh between users.
		/// </summary>
		public static void CloneUtilizationManagerPortalOrderAutoRefresh(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
		{
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.UtilizationManagerPortalOrderAutoRefresh).Name);
		}

		/// <summary>
		/// Stores UtilizationManagerPortalOrderAutoRefresh.
		/// </summary>
		public static void SetUtilizationManagerPortalOrderAutoRefresh(DataTable aUserConfigTable, int aUserKey, string aSetting)
		{
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.UtilizationManagerPortalOrderAutoRefresh).Name, aSetting);
		}



        /// <summary>
        /// Reads ReferringPortalExamAutoRefresh. It follows the same build, assign and cast steps
        /// as the other getters.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReferringPortalExamAutoRefresh GetReferringPortalExamAutoRefresh(DataTable aUserConfigTable, int aUserKey)
        {
            string setValue = GetUserConfigValue
                (aUserConfigTable, aUserKey, typeof(UserSettings.ReferringPortalExamAutoRefresh).Name);

            ConfigSettingBase t = new UserSettings.ReferringPortalExamAutoRefresh();
            t.CurrentValue = setValue;

            return (UserSettings.ReferringPortalExamAutoRefresh)t;
        }


        /// <summary>
        /// Copies ReferringPortalExamAutoRefresh from aSrcUserKey to aDstUserKey.
        /// </summary>
        public static void CloneReferringPortalExamAutoRefresh(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.ReferringPortalExamAutoRefresh).Name);
        }

        /// <summary>
        /// Stores ReferringPortalExamAutoRefresh under the key "ReferringPortalExamAutoRefresh".
        /// </summary>
        public static void SetReferringPortalExamAutoRefresh(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ReferringPortalExamAutoRefresh).Name, aSetting);
        }



    }
}
