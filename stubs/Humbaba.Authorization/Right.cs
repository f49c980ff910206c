// Stand-in for the Humbaba.Authorization library: the right types that Kelpie uses, nothing more.
namespace Humbaba.Authorization
{
	public interface IHumbabaAuthorize
	{
	}

	public abstract class Right : IHumbabaAuthorize
	{
		public abstract IHumbabaAuthorize Instantiate();

		public abstract IHumbabaAuthorize Instantiate(string sourceValueIdentity);
	}

	public class HumbabaAuthorizationResult
	{
		public bool Succeeded { get; set; }
	}
}
