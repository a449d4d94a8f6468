/*
 * Holds the static events a dictation input device can trigger, with one Send method per event
 * that raises it only when at least one handler is attached and otherwise returns silently.
 * InputDeviceInvocableEvents.AssignButtonEvents binds a button to one of these methods by its
 * name. GetMatchingReleasedEvent then picks the method to call when that button is let go, so
 * press-and-hold actions such as play, record, rewind and fast forward come in pairs. Handlers run
 * synchronously on the caller's thread in subscription order, and an exception thrown by one skips
 * the rest and reaches the caller.
 */
using System;

namespace CommonLib
{
    public class DictationEvents
    {
        #region Define Events
        /// <summary>
        /// Every event here uses the parameterless InputDeviceInvocableEventHandler. As a result,
        /// any Send method below can be wrapped in that delegate type by AssignButtonEvents, and a
        /// new event needs a Send method with the same empty signature to be bindable.
        /// </summary>
        public static event InputDeviceInvocableEventHandler SignDictation;
        public static event InputDeviceInvocableEventHandler IncreasePlaybackSpeed;
        public static event InputDeviceInvocableEventHandler DecreasePlaybackSpeed;
        public static event InputDeviceInvocableEventHandler SubmitAudio;
        public static event InputDeviceInvocableEventHandler SuspendDictation;
        public static event InputDeviceInvocableEventHandler CancelDictation;
        public static event InputDeviceInvocableEventHandler DeleteField;
        public static event InputDeviceInvocableEventHandler DeleteFieldAndMoveNext;
        public static event InputDeviceInvocableEventHandler DeleteWordLeftOfCursor;
        public static event InputDeviceInvocableEventHandler CapThat;
        public static event InputDeviceInvocableEventHandler Undo;
        public static event InputDeviceInvocableEventHandler Redo;
        public static event InputDeviceInvocableEventHandler NextField;
        public static event InputDeviceInvocableEventHandler PreviousField;
        public static event InputDeviceInvocableEventHandler NextSection;
        public static event InputDeviceInvocableEventHandler PreviousSection;
        public static event InputDeviceInvocableEventHandler NextSectionOrField;
        public static event InputDeviceInvocableEventHandler PreviousSectionOrField;
        public static event InputDeviceInvocableEventHandler NormalReport;
        public static event InputDeviceInvocableEventHandler Stat;
        public static event InputDeviceInvocableEventHandler InsertOverwrite;
        public static event InputDeviceInvocableEventHandler Play;
        /// <summary>
        /// Raised by PlayReleasedEvent, RecordReleasedEvent and RecordCommandsOnlyReleasedEvent,
        /// which GetMatchingReleasedEvent returns for the matching pressed Send method.
        /// </summary>
        public static event InputDeviceInvocableEventHandler PlayReleased;
        /// <summary>
        /// The toggle events have no released counterpart, and GetMatchingReleasedEvent maps their
        /// Send methods to the default SendNothingEvent.
        /// </summary>
        public static event InputDeviceInvocableEventHandler PlayToggle;
        public static event InputDeviceInvocableEventHandler Record;
        public static event InputDeviceInvocableEventHandler RecordReleased;
        public static event InputDeviceInvocableEventHandler RecordToggle;
        public static event InputDeviceInvocableEventHandler RecordCommandsOnly;
        public static event InputDeviceInvocableEventHandler RecordCommandsOnlyReleased;
        public static event InputDeviceInvocableEventHandler RecordCommandsOnlyToggle;
        public static event InputDeviceInvocableEventHandler Rewind;
        /// <summary>
        /// RewindStop and FastForwardStop are the release halves for Rewind and FastForward, raised
        /// through RewindStopEvent and FastForwardStopEvent.
        /// </summary>
        public static event InputDeviceInvocableEventHandler RewindStop;
        public static event InputDeviceInvocableEventHandler FastForward;
        public static event InputDeviceInvocableEventHandler FastForwardStop;
        public static event InputDeviceInvocableEventHandler CriticalResult;

        /// <summary>
        /// Raised by SendNothingEvent, the fallback binding for unknown configuration names and for
        /// releases without a partner, so a handler attached here sees every such fallback call.
        /// </summary>
        public static event InputDeviceInvocableEventHandler Nothing;
        #endregion

        #region Send Dictation Events
        /// <summary>
        /// The two resource keys name and describe the action. Every attributed method in this
        /// class uses the DictationEvent_ prefix for the name key and the InvocableEvent_ prefix
        /// for the description key.
        /// </summary>
        [Localization("DictationEvent_SignDictation_Name", "InvocableEvent_SignDictation_Description")]
        public static void SendSignDictationEvent()
        {
            // Calling the event field directly behaves the same as the Invoke call used by the
            // other methods.
            if (SignDictation != null)
                SignDictation();
        }

        [Localization("DictationEvent_CriticalResult_Name", "InvocableEvent_CriticalResult_Description")]
        public static void SendCriticalResultEvent()
        {
            if (CriticalResult != null)
                CriticalResult.Invoke();
        }

        [Localization("DictationEvent_DeleteField_Name", "InvocableEvent_DeleteField_Description")]
        public static void SendDeleteFieldEvent()
        {
            if (DeleteField != null)
                DeleteField.Invoke();
        }

        [Localization("DictationEvent_DeleteFieldAndMoveNext_Name", "InvocableEvent_DeleteFieldAndMoveNext_Description")]
        public static void SendDeleteFieldAndMoveNextEvent()
        {
            if (DeleteFieldAndMoveNext != null)
                DeleteFieldAndMoveNext.Invoke();
        }
        /// <summary>
        /// Fallback target for both AssignButtonEvents and GetMatchingReleasedEvent. It raises
        /// Nothing when a handler is attached, so it is a no-op only while Nothing has no
        /// subscribers.
        /// </summary>
        [Localization("DictationEvent_Nothing_Name", "InvocableEvent_Nothing_Description")]
        public static void SendNothingEvent()
        {
            if (Nothing != null)
                Nothing.Invoke();
        }
        [Localization("DictationEvent_IncreasePlaybackSpeed_Name", "InvocableEvent_IncreasePlaybackSpeed_Description")]
        public static void SendIncreasePlaybackSpeedEvent()
        {
            if (IncreasePlaybackSpeed != null)
                IncreasePlaybackSpeed.Invoke();
        }

        [Localization("DictationEvent_DecreasePlaybackSpeed_Name", "InvocableEvent_DecreasePlaybackSpeed_Description")]
        public static void SendDecreasePlaybackSpeedEvent()
        {
            if (DecreasePlaybackSpeed != null)
                DecreasePlaybackSpeed.Invoke();
        }

        [Localization("DictationEvent_SubmitAudio_Name", "InvocableEvent_SubmitAudio_Description")]
        public static void SendSubmitAudioEvent()
        {
            if (SubmitAudio != null)
                SubmitAudio.Invoke();
        }

        [Localization("DictationEvent_SuspendDictation_Name", "InvocableEvent_SuspendDictation_Description")]
        public static void SendSuspendDictationEvent()
        {
            if (SuspendDictation != null)
                SuspendDictation.Invoke();
        }

        [Localization("DictationEvent_CancelDictation_Name", "InvocableEvent_CancelDictation_Description")]
        public static void SendCancelDictationEvent()
        {
            if (CancelDictation != null)
                CancelDictation.Invoke();
        }

        [Localization("DictationEvent_DeleteWordLeftOfCursor_Name", "InvocableEvent_DeleteWordLeftOfCursor_Description")]
        public static void SendDeleteWordLeftOfCursorEvent()
        {
            if (DeleteWordLeftOfCursor != null)
                DeleteWordLeftOfCursor.Invoke();
        }
        [Localization("DictationEvent_CapThat_Name", "InvocableEvent_CapThat_Description")]
        public static void SendCapThatEvent()
        {
            if (CapThat != null)
                CapThat.Invoke();
        }
        [Localization("DictationEvent_Undo_Name", "InvocableEvent_Undo_Description")]
        public static void SendUndoEvent()
        {
            if (Undo != null)
                Undo.Invoke();
        }
        [Localization("DictationEvent_Redo_Name", "InvocableEvent_Redo_Description")]
        public static void SendRedoEvent()
        {
            if (Redo != null)
                Redo.Invoke();
        }
        [Localization("DictationEvent_NextField_Name", "InvocableEvent_NextField_Description")]
        public static void SendNextFieldEvent()
        {
            if (NextField != null)
                NextField.Invoke();
        }
        [Localization("DictationEvent_PreviousField_Name", "InvocableEvent_PreviousField_Description")]
        public static void SendPreviousFieldEvent()
        {
            if (PreviousField != null)
                PreviousField.Invoke();
        }

        [Localization("DictationEvent_NextSection_Name", "InvocableEvent_NextSection_Description")]
        public static void SendNextSectionEvent()
        {
            if (NextSection != null)
                NextSection.Invoke();
        }
        [Localization("DictationEvent_PreviousSection_Name", "InvocableEvent_PreviousSection_Description")]
        public static void SendPreviousSectionEvent()
        {
            if (PreviousSection != null)
                PreviousSection.Invoke();
        }
        [Localization("DictationEvent_NextSectionOrField_Name", "InvocableEvent_NextSectionOrField_Description")]
        public static void SendNextSectionOrFieldEvent()
        {
            if (NextSectionOrField != null)
                NextSectionOrField.Invoke();
        }
        [Localization("DictationEvent_PreviousSectionOrField_Name", "InvocableEvent_PreviousSectionOrField_Description")]
        public static void SendPreviousSectionOrFieldEvent()
        {
            if (PreviousSectionOrField != null)
                PreviousSectionOrField.Invoke();
        }
        [Localization("DictationEvent_NormalReport_Name", "InvocableEvent_NormalReport_Description")]
        public static void SendNormalReportEvent()
        {
            if (NormalReport != null)
                NormalReport.Invoke();
        }
        [Localization("DictationEvent_STAT_Name", "InvocableEvent_STAT_Description")]
        public static void SendSTATEvent()
        {
            if (Stat != null)
                Stat.Invoke();
        }

        /// <summary>
        /// Pressed half of a pair: a delegate to this method is mapped by GetMatchingReleasedEvent
        /// onto RewindStopEvent.
        /// </summary>
        [Localization("DictationEvent_Rewind_Name", "InvocableEvent_Rewind_Description")]
        public static void SendRewindEvent()
        {
            if (Rewind != null)
                Rewind.Invoke();
        }


        /// <summary>
        /// Has neither the Send prefix nor a Localization attribute, and GetMatchingReleasedEvent
        /// reaches it by looking up this exact name through reflection. It must stay public and
        /// keep this name: GetMethod(string) searches public members only, and a null result makes
        /// Delegate.CreateDelegate throw ArgumentNullException. A configuration value naming it
        /// directly would also bind it through AssignButtonEvents.
        /// </summary>
        public static void RewindStopEvent()
        {
            if (RewindStop != null)
                RewindStop.Invoke();
        }



        /// <summary>
        /// Pressed half of a pair; release is routed to FastForwardStopEvent.
        /// </summary>
        [Localization("DictationEvent_FastForward_Name", "InvocableEvent_FastForward_Description")]
        public static void SendFastForwardEvent()
        {
            if (FastForward != null)
                FastForward.Invoke();
        }

        /// <summary>
        /// Same reflection-by-name rule as RewindStopEvent: keep the name and public visibility in
        /// step with the string in GetMatchingReleasedEvent.
        /// </summary>
        public static void FastForwardStopEvent()
        {
            if (FastForwardStop != null)
                FastForwardStop.Invoke();
        }

        /// <summary>
        /// Pressed half of a pair; release is routed to PlayReleasedEvent rather than to a Stop
        /// method.
        /// </summary>
        [Localization("DictationEvent_Play_Name", "InvocableEvent_Play_Description")]
        public static void SendPlayEvent()
        {
            if (Play != null)
                Play.Invoke();
        }
        /// <summary>
        /// Reached by name from GetMatchingReleasedEvent, so renaming it or making it non-public
        /// breaks the release lookup for Play.
        /// </summary>
        public static void PlayReleasedEvent()
        {
            if (PlayReleased != null)
                PlayReleased.Invoke();
        }
        [Localization("DictationEvent_PlayToggle_Name", "InvocableEvent_PlayToggle_Description")]
        public static void SendPlayToggleEvent()
        {
            if (PlayToggle != null)
                PlayToggle.Invoke();
        }

        /// <summary>
        /// Pressed half of a pair; release is routed to RecordReleasedEvent.
        /// </summary>
        [Localization("DictationEvent_Record_Name", "InvocableEvent_Record_Description")]
        public static void SendRecordEvent()
        {
            if (Record != null)
                Record.Invoke();
        }

        /// <summary>
        /// Reached by name from GetMatchingReleasedEvent, so renaming it or making it non-public
        /// breaks the release lookup for Record.
        /// </summary>
        public static void RecordReleasedEvent()
        {
            if (RecordReleased != null)
                RecordReleased.Invoke();
        }

        [Localization("DictationEvent_RecordToggle_Name", "InvocableEvent_RecordToggle_Description")]
        public static void SendRecordToggleEvent()
        {
            if (RecordToggle != null)
                RecordToggle.Invoke();
        }

        /// <summary>
        /// Pressed half of a pair, kept separate from plain Record; release is routed to
        /// RecordCommandsOnlyReleasedEvent.
        /// </summary>
        [Localization("DictationEvent_RecordCommandsOnly_Name", "InvocableEvent_RecordCommandsOnly_Description")]
        public static void SendRecordCommandsOnlyEvent()
        {
            if (RecordCommandsOnly != null)
                RecordCommandsOnly.Invoke();
        }

        /// <summary>
        /// Reached by name from GetMatchingReleasedEvent, so renaming it or making it non-public
        /// breaks the release lookup for RecordCommandsOnly.
        /// </summary>
        public static void RecordCommandsOnlyReleasedEvent()
        {
            if (RecordCommandsOnlyReleased != null)
                RecordCommandsOnlyReleased.Invoke();
        }


        [Localization("DictationEvent_RecordCommandsOnlyToggle_Name", "InvocableEvent_RecordCommandsOnlyToggle_Description")]
        public static void SendRecordCommandsOnlyToggleEvent()
        {
            if (RecordCommandsOnlyToggle != null)
                RecordCommandsOnlyToggle.Invoke();
        }

        [Localization("DictationEvent_InsertOverwrite_Name", "InvocableEvent_InsertOverwrite_Description")]
        public static void SendInsertOverwriteEvent()
        {
            if (InsertOverwrite != null)
                InsertOverwrite.Invoke();
        }
        #endregion

        /// <summary>
        /// Returns the handler to call when a button bound to aPressedEvent is released. Each test
        /// builds a fresh delegate over a Send method and compares with ==, which for delegates
        /// compares target and method instead of reference. A delegate that AssignButtonEvents
        /// built from the matching name therefore compares equal. Only five pressed methods have a
        /// partner; any other input, including null, a toggle method or a delegate combining
        /// several methods, gets a delegate to SendNothingEvent.
        /// </summary>
        public static InputDeviceInvocableEventHandler GetMatchingReleasedEvent(InputDeviceInvocableEventHandler aPressedEvent)
        {
            // Example: AssignButtonEvents("SendRewindEvent") gives a delegate that raises Rewind
            // on press, and passing that same delegate here yields RewindStopEvent, so the release
            // raises RewindStop.
            if (aPressedEvent == new InputDeviceInvocableEventHandler(SendRewindEvent))
            {
                // A new delegate is created on every call, and the string must match the public
                // method name exactly or CreateDelegate throws.
                return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), typeof(DictationEvents).GetMethod("RewindStopEvent"));
            }

            if (aPressedEvent == new InputDeviceInvocableEventHandler(SendFastForwardEvent))
            {
                return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), typeof(DictationEvents).GetMethod("FastForwardStopEvent"));
            }
            // The order of these tests does not matter, since each pressed method appears in
            // exactly one of them.
            if (aPressedEvent == new InputDeviceInvocableEventHandler(SendPlayEvent))
            {
                return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), typeof(DictationEvents).GetMethod("PlayReleasedEvent"));
            }

            if (aPressedEvent == new InputDeviceInvocableEventHandler(SendRecordEvent))
            {
                return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), typeof(DictationEvents).GetMethod("RecordReleasedEvent"));
            }

            // Checked last among the pairs; commands-only recording releases through its own
            // method, not through RecordReleasedEvent.
            if (aPressedEvent == new InputDeviceInvocableEventHandler(SendRecordCommandsOnlyEvent))
            {
                return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), typeof(DictationEvents).GetMethod("RecordCommandsOnlyReleasedEvent"));
            }

            // default case
            return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), typeof(DictationEvents).GetMethod("SendNothingEvent"));
        }
    }
}
