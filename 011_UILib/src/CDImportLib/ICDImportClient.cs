namespace CDImportLib
{
    /// <summary>
    /// The CD import client that CDImportLibFactory loads from CDImportLib.zip (the class
    /// CDImportLib.CDImportClient of the zip's CDImportLib.dll, built with the drive to read).
    /// </summary>
    public interface ICDImportClient
    {
        string GetVersion();
    }
}
