namespace UILib.MessageBox.MessageBoxExLib {
	/// <summary>
	/// Available icons for the MessageBoxEx Window.<br></br>
	/// </summary>
	public enum MessageBoxExIcon {
	    /// <summary>
	    /// No icon
	    /// </summary>
	    None,

	    /// <summary>
	    /// An asterisk '*' in a circle.
	    /// </summary>
	    Asterisk,

	    /// <summary>
	    /// An error symbol.
	    /// </summary>
	    Error,

	    /// <summary>
	    /// An exclamation point (!) in a yellow triangle.
	    /// </summary>
	    Exclamation,

	    /// <summary>
	    /// A hand.
	    /// </summary>
	    Hand,

	    /// <summary>
	    /// The information symbol; the lowercase letter i in a circle.
	    /// </summary>
	    Info,

	    /// <summary>
	    /// A question mark in a circle.
	    /// </summary>
	    Question,

	    /// <summary>
	    /// A stop sign.
	    /// </summary>
	    Stop,

	    /// <summary>
	    /// A warning symbol.
	    /// </summary>
	    Warning
	}
}
