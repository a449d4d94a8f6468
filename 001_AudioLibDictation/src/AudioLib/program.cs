/*
 * Declares an entry point whose Main accepts arguments and does nothing.
 */
namespace AudioLib
{
    class program
    {
        class Program
        {
            static void Main(string[] args)
            {
            }
        }
    }
}
