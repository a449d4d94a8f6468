using Telerik.WinControls;

namespace AudioLib.Dictation.Controls
{
  public partial class VolumeMeter : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Always kept within the progress bar's Minimum..Maximum, which is 20..80 by default.
    /// </summary>
    private int mValue;
    private int mHighLevelThreshold=60;
    private bool mShowVertical;

  

    public int Value
    {
      get { return (mValue); }
      set
      {
        // Out-of-range levels are clamped, not rejected. With 20..80, 95 becomes 80 and 5 becomes
        // 20.
        if (value < radProgressBar1.Minimum)
        {
          mValue = radProgressBar1.Minimum;
        }
        else if (value > radProgressBar1.Maximum)
        {
          mValue = radProgressBar1.Maximum;
        }
        else
        {
          mValue = value;
        }
        // Value1 fills up to the threshold and Value2 shows the part above it. With a threshold of
        // 60, a level of 75 gives Value1 60 and Value2 75. A level of 45 gives Value1 45 and
        // Value2 20, the minimum, so no upper segment shows.
        radProgressBar1.Value1 = (mValue > mHighLevelThreshold) ? mHighLevelThreshold : mValue;
        radProgressBar1.Value2 = (mValue > mHighLevelThreshold) ? mValue : radProgressBar1.Minimum;
      }
    }

    public int MinValue
    {
      get { return (radProgressBar1.Minimum); }
      set 
      {
        // The value is clamped against the old range, because Minimum changes only after this.
        if (value > mValue) 
        {
          this.Value = value;
        }

        radProgressBar1.Minimum = value;
      }
    }

    public int MaxValue
    {
      get { return (radProgressBar1.Maximum); }
      set 
      {
        if (value < mValue)
        {
          this.Value = value;
        }

        radProgressBar1.Maximum = value;
      }
    }

    /// <summary>
    /// Clamped to the range in force now. Later MinValue or MaxValue changes do not re-clamp it.
    /// </summary>
    public int HighLevelThreshold
    {
      get { return (mHighLevelThreshold); }
      set 
      {
        if (value < radProgressBar1.Minimum)
        {
          mHighLevelThreshold = radProgressBar1.Minimum;
        }
        else if (value > radProgressBar1.Maximum)
        {
          mHighLevelThreshold = radProgressBar1.Maximum;
        }
        else
        {
          mHighLevelThreshold = value;
        }
      }
    }

    public bool ShowVertical
    {
      get { return (mShowVertical); }
      set 
      { 
        mShowVertical = value;

        if (mShowVertical)
        {
          radProgressBar1.ProgressOrientation = ProgressOrientation.Bottom;
        }
        else
        {
          radProgressBar1.ProgressOrientation = ProgressOrientation.Left;
        }
        
      }
    }


    /// <summary>
    /// Subscribing to the static event keeps this control reachable until Deactivate or Dispose
    /// removes the handler.
    /// </summary>
    public VolumeMeter()
    {
      InitializeComponent();

      //component register      
      radProgressBar1.Maximum = 80;
      radProgressBar1.Minimum = 20;
      
   
 
      //event register
      BaseAudioControl.AudioLevelEvent += new BaseAudioControl.AudioLevelEventHandler(BaseAudioControl_AudioLevelEvent);
    }


    /// <summary>
    /// Sets the meter value from the audio level event, invoking on the UI thread when needed.
    /// </summary>
    void BaseAudioControl_AudioLevelEvent(int aAudioLevel)
    {
      // Invoke marshals through this control's handle or, before it has one, a parent's handle.
      if (this.InvokeRequired)
      {
        this.Invoke(new BaseAudioControl.AudioLevelEventHandler(BaseAudioControl_AudioLevelEvent), new object[] { aAudioLevel });
      }
      else
      {
        this.Value = aAudioLevel;
      }
    }

    /// <summary>
    /// Indicates the speech mike volume control as active.
    /// </summary>
    /// <remarks>Registers for the audio level event.</remarks>
    public void Activate()
    {
      // Remove event first, to insure this method doesn't reregister the event if called twice.
      BaseAudioControl.AudioLevelEvent -= new BaseAudioControl.AudioLevelEventHandler(BaseAudioControl_AudioLevelEvent);
      BaseAudioControl.AudioLevelEvent += new BaseAudioControl.AudioLevelEventHandler(BaseAudioControl_AudioLevelEvent);
    }


    /// <summary>
    /// Indicates the speech mike volume control as no longer active
    /// </summary>
    /// <remarks>Resets the meter and unregisters from the audio level event.</remarks>
    public void Deactivate()
    {
      // 0 is below the minimum, so this clamps to 20 and empties the bar.
      this.Value = 0;
      BaseAudioControl.AudioLevelEvent -= new BaseAudioControl.AudioLevelEventHandler(BaseAudioControl_AudioLevelEvent);
    }

    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    { 
      // The handler is removed whatever the value of disposing, so the static event stops
      // referencing this control. Removing a handler that is not attached has no effect.
      BaseAudioControl.AudioLevelEvent -= new BaseAudioControl.AudioLevelEventHandler(BaseAudioControl_AudioLevelEvent);
      if (disposing && (this.components != null))
      {
        BaseAudioControl.AudioLevelEvent -= new BaseAudioControl.AudioLevelEventHandler(BaseAudioControl_AudioLevelEvent);
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }
   
  }
}
