/*
 * Defines the authorization contract that all Allow* attributes share. Its default implementation
 * admits only authenticated principals. Results come back as an AuthorizeResult instead of thrown
 * exceptions.
 */
using System.Security.Claims;
using Humbaba.Authorization.Services;
using JetBrains.Annotations;
using Kelpie.Abstractions.Exceptions;

namespace Kelpie.Abstractions.Attributes;

public interface IAllowAttribute
{
    Task<AuthorizeResult> AuthorizeAsync(IHumbabaAuthorizationService humbabaAuthorizationService,
        ClaimsPrincipal claimsPrincipal,string ressource = null);
}

public abstract class BaseAllowAttribute : Attribute, IAllowAttribute
{
    public virtual Task<AuthorizeResult> AuthorizeAsync(IHumbabaAuthorizationService humbabaAuthorizationService, ClaimsPrincipal claimsPrincipal, string ressource = null)
    {
        // A null principal or a null identity falls back to false through ?? and is treated as not
        // logged in, so this line never throws on missing input.
        return Task.FromResult(
            (claimsPrincipal?.Identity?.IsAuthenticated ?? false)
                ? AuthorizeResult.Authorized()
                : AuthorizeResult.Unauthorized(()=>new UnauthorizedKelpieException("Vous devez être connecté pour effectuer cette action."))
        );
    }
}

[PublicAPI]
public class KelpieAuthorizationResult
{
    public bool Success { get; set; }
}
