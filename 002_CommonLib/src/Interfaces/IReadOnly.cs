/*
 * Contract for an object whose read-only flag can be read and set.
 */
namespace CommonLib.Interfaces
{
	public interface IReadOnly {
		bool ReadOnly { get; set; }
	}
}
