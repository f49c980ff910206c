/*
 * Class-level attributes for the update action. The plain attribute keeps the inherited
 * authentication check, the anonymous one always authorizes, and the generic one runs the base
 * check and then asks the Humbaba service for right T. None of them throws; each returns an
 * AuthorizeResult.
 */
using System.ComponentModel;
using System.Security.Claims;
using Humbaba.Authorization;
using Humbaba.Authorization.Services;
using JetBrains.Annotations;
using Kelpie.Abstractions.Exceptions;

namespace Kelpie.Abstractions.Attributes;

[AttributeUsage(AttributeTargets.Class)]
[Description("Mettre à jour")]
public class AllowUpdateAttribute : BaseAllowAttribute
{
    
}

[AttributeUsage(AttributeTargets.Class)]
public class AllowAnonymousUpdateAttribute : AllowUpdateAttribute
{
    public override Task<AuthorizeResult> AuthorizeAsync(IHumbabaAuthorizationService humbabaAuthorizationService,
        ClaimsPrincipal claimsPrincipal, string ressource = null)
    {
        return Task.FromResult(AuthorizeResult.Authorized());
    }
}

[AttributeUsage(AttributeTargets.Class)]
public class AllowUpdateAttribute<T> : AllowUpdateAttribute where T : Right,new()
{
    public override async Task<AuthorizeResult> AuthorizeAsync(IHumbabaAuthorizationService humbabaAuthorizationService,
        ClaimsPrincipal claimsPrincipal, string ressource = null)
    {
        await base.AuthorizeAsync(humbabaAuthorizationService, claimsPrincipal, ressource);
        // The principal is passed as given, and a null principal reaches the Humbaba service
        // unchanged.
        var authResult = await humbabaAuthorizationService.AuthorizeAsync<T>(
            ressource, claimsPrincipal);

        // The failure message is attached through a factory and is only built when GetException is
        // invoked.
        return authResult.Succeeded ? AuthorizeResult.Authorized()
            : AuthorizeResult.Unauthorized(()=>new ForbiddenKelpieException("Vous ne pouvez pas metre à jour des données"));
    }
}
