// Stand-in for the Humbaba.Authorization library: grants the right T to a principal in the role named typeof(T).ToString().
using System.Security.Claims;
using System.Threading.Tasks;

namespace Humbaba.Authorization.Services
{
	public interface IHumbabaAuthorizationService
	{
		Task<HumbabaAuthorizationResult> AuthorizeAsync<T>(string ressource = null, ClaimsPrincipal claimsPrincipal = null)
			where T : Right, new();
	}

	public class HumbabaAuthorizationService : IHumbabaAuthorizationService
	{
		public Task<HumbabaAuthorizationResult> AuthorizeAsync<T>(string ressource = null, ClaimsPrincipal claimsPrincipal = null)
			where T : Right, new()
		{
			return Task.FromResult(new HumbabaAuthorizationResult
			{
				Succeeded = claimsPrincipal?.IsInRole(typeof(T).ToString()) ?? false
			});
		}
	}
}
