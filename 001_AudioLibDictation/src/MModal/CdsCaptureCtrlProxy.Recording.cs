namespace AudioLib.Dictation.MModal
{
	public partial class CdsCaptureCtrlProxy
	{
		/// <summary>
		/// Stops playback, winding or recording; without a job (newJob not run) it does nothing.
		/// </summary>
		public void Stop()
		{
			if (aCaptureRecorder != null)
			{
				int lState = aCaptureRecorder.getState();
				if ((lState == RECORDERSTATE_PLAYING) || (lState == RECORDERSTATE_RECORDING))
					aCaptureRecorder.stop();
			}
		}

		/// <summary>
		/// Starts recording at the current position; aRecordType is RECORDTYPE_OVERWRITE,
		/// RECORDTYPE_INSERT or RECORDTYPE_TRUNCATE.
		/// </summary>
		public void RecordStart(int aRecordType)
		{
			if (aCaptureRecorder != null)
			{
				Stop();
				aCaptureRecorder.startRecording(aRecordType);
			}
		}

		/// <summary>
		/// Completes the current job, so its audio is written to the job file; the recorder is
		/// released and a later newJob starts afresh.
		/// </summary>
		public void completeJob(WCFClient.ServiceReference.ActionTypesMainAction aActionTypesMainAction)
		{
			if (aCaptureProcessor != null)
			{
				Stop();
				aCaptureProcessor.completeCurrentJob();
			}
			aCaptureRecorder = null;
			aCaptureJob = null;
		}
	}
}
