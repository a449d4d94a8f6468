/*
 * Wraps a single Telerik button so that left-mouse and Space/Enter presses and releases call
 * caller-assigned pressed and released callbacks, and a click calls a separate click callback. The
 * shown picture swaps between an active and an inactive image. Unassigned callbacks stay null and
 * are skipped.
 */
using AudioLib.Dictation.Devices;
using CommonLib;
using System;
using System.Windows.Forms;

namespace AudioLib.Dictation.Controls
{
	public partial class AudioControlButton : UserControl
	{
    /// <summary>
    /// Callbacks fired by the input handlers below; any of them may stay null, in which case the
    /// matching input does nothing.
    /// </summary>
    private BaseAudioInputDevice.AudioInputEvent mPressedEvent = null;
    private BaseAudioInputDevice.AudioInputEvent mReleasedEvent = null;
    private BaseAudioInputDevice.AudioInputEvent mClickEvent = null;

    private System.Drawing.Image mActiveImage;
    private System.Drawing.Image mInactiveImage;
    private bool mIsActive = false;

    private System.ComponentModel.IContainer components = null;
    private Telerik.WinControls.UI.RadButton btnAudioButton;

		[System.ComponentModel.Browsable(false)]
		public System.Drawing.Image Image { get { return btnAudioButton.Image; } set { btnAudioButton.Image = value; } }
		/// <summary>
		/// The inactive image also goes into BackgroundImage at once, so it can show before
		/// SetActiveState has ever set Image.
		/// </summary>
		public System.Drawing.Image ImageInactive { get { return mInactiveImage; } set { mInactiveImage = value; btnAudioButton.BackgroundImage = value; } }
    public System.Drawing.Image ImageActive { get { return mActiveImage; } set { mActiveImage = value; } }

    public BaseAudioInputDevice.AudioInputEvent PressedEvent { get { return mPressedEvent; } set { mPressedEvent = value; } }
    public BaseAudioInputDevice.AudioInputEvent ReleasedEvent { get { return mReleasedEvent; } set { mReleasedEvent = value; } }
    public BaseAudioInputDevice.AudioInputEvent ClickEvent { get { return mClickEvent; } set { mClickEvent = value; } }

    public bool IsActive { get { return mIsActive; } }
    public void SetActiveState(bool aActiveState)
    {
      // Only a real change of state acts, so repeated calls with the same value neither resend the
      // empty event nor reset the image.
      if (aActiveState != mIsActive)
      {
				//For speech mike support, sending empty event will get control focus which is needed for playback to work
	      if (aActiveState)
		      BaseAudioInputDevice.SendSpeechMikeEventButton(null, null);
        mIsActive = aActiveState;
        // Only the foreground Image is replaced; turning inactive puts the inactive image there,
        // and the background image is left as it is.
        if (aActiveState)
          this.Image = this.ImageActive;
        else
          this.Image = this.ImageInactive;
      }
    }

    public AudioControlButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Holding the key down raises KeyDown repeatedly through Windows auto-repeat, so the
		/// pressed callback can run several times before the single released call.
		/// </summary>
		private void btnAudioButton_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
      {
        if (mPressedEvent != null)
        {
          mPressedEvent();
        }
      }
    }

    private void btnAudioButton_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
      {
        if (mReleasedEvent != null)
        {
          mReleasedEvent();
        }
      }
    }

    /// <summary>
    /// Only the left mouse button counts; right or middle presses are ignored for both the pressed
    /// and the released callback.
    /// </summary>
    private void btnAudioButton_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left && mPressedEvent != null)
      {
        mPressedEvent();
      }
    }

    private void btnAudioButton_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left && mReleasedEvent != null)
      {
        mReleasedEvent();
      }
    }

    private void btnAudioButton_Click(object sender, EventArgs e)
    {
      if (mClickEvent != null)
        mClickEvent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
	}
}
