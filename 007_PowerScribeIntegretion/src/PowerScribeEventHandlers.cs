namespace PowerScribeIntegretion
{
    /// <summary>
    /// Handles a report event of PowerScribe: the accession numbers of the report and its status
    /// </summary>
    public delegate void PowerScribeEventHandler(string aAccessionNumbers, PowerScribeStatus aStatus);

    /// <summary>
    /// Handles a session event of PowerScribe: the user name where the event has one; else null
    /// </summary>
    public delegate void PowerScribeStringEventHandler(object sender, string aValue);
}
