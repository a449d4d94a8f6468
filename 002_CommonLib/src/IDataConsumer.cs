namespace CommonLib
{
    /// <summary>
    /// Marks a class whose TablesNeeded attribute lists the tables it reads.
    /// </summary>
    public interface IDataConsumer
    {
    }
}
