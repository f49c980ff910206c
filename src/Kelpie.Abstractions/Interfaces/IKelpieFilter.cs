/*
 * Empty marker interface with no members; it can only tag filter types.
 */
namespace Kelpie.Abstractions.Interfaces
{
	public interface IKelpieFilter
	{
	}
}
