using System;
using System.Runtime.Serialization;

namespace AudioLib.Dictation.MCI
{
  /// <summary>
  /// Represents sound subsystem exception.
  /// </summary>
  [Serializable]
  public class SndException : Exception
  {
    /// <summary>
    /// Holds the MCI error code, or 0 when the exception was raised with only a message.
    /// </summary>
    private int _errCode;

    /// <summary>
    /// Represents sound subsystem error code
    /// </summary>
    public int ErrorCode
    {
      get { return _errCode; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public SndException() : this(String.Empty, 0) {}

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="message"></param>
    public SndException(string message) : this(message, 0) {}

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="errCode"></param>
    public SndException(int errCode) : this(String.Empty, errCode) {}

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="message"></param>
    /// <param name="errCode"></param>
    public SndException(string message, int errCode) : base(message) 
    {
      _errCode = errCode;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="message"></param>
    /// <param name="inner"></param>
    public SndException(string message, Exception inner) : base(message, inner) {}

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected SndException(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// Populate object data
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The code is stored under the name ErrorCode next to the base exception data.
      info.AddValue("ErrorCode", _errCode, typeof(int));
      base.GetObjectData(info, context);
    }
  }
}
