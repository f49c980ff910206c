/*
 * Authorizes an action on a data type T in two stages. First it checks the generic Kelpie right
 * that matches the action (for example KelpieRead<T> for AllowReadAttribute), and a success there
 * ends the check. Otherwise it reads the TAllow attributes declared on T and delegates to the
 * single one found, or reports a forbidden or fatal result when there are none or several.
 */
using System.ComponentModel;
using System.Reflection;
using System.Security.Claims;
using Humbaba.Authorization;
using Humbaba.Authorization.Services;
using JetBrains.Annotations;
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Exceptions;
using Kelpie.Abstractions.Interfaces;
using Kelpie.Abstractions.Rights;

namespace Kelpie.Abstractions.Extents;

public static class HumbabaAuthorizeServiceExtent
{
    public static async Task<AuthorizeResult> Authorize<T,TAllow>(this IHumbabaAuthorizationService humbabaAuthorizationService
        ,ClaimsPrincipal claimsPrincipal = null)
    where T : IKelpieData
    where TAllow:Attribute,IAllowAttribute
    {
        // The right check comes first, so a principal holding KelpieRead<Order> can read Order
        // even if Order carries no AllowRead attribute.
        if (await AuthorizeFromRights<T,TAllow>(humbabaAuthorizationService,claimsPrincipal))
        {
            return AuthorizeResult.Authorized();
        }

        var type = typeof(T);
        // GetCustomAttributes<TAllow> also returns subclasses of TAllow, so
        // AllowAnonymousReadAttribute and AllowReadAttribute<R> both count as AllowReadAttribute.
        var allows = type.GetCustomAttributes<TAllow>().ToList();
        switch (allows.Count())
        {
            // With no attribute the message is built from TAllow's Description, e.g. "Créer n'est
            // pas authorisé sur Order"; a TAllow without a Description uses "Cette action".
            case < 1:
                return AuthorizeResult.Unauthorized(()=>
                    new ForbiddenKelpieException((typeof(TAllow).GetCustomAttribute<DescriptionAttribute>()?.Description ?? "Cette action") + " n'est pas authorisé sur "+type.Name)
                );
            // The single attribute's own AuthorizeAsync decides, and no resource name is passed to
            // it.
            case 1:
                return await allows
                    .First().AuthorizeAsync(humbabaAuthorizationService,claimsPrincipal);
            // Two matching attributes, e.g. [AllowRead] together with [AllowAnonymousRead], are a
            // configuration error and yield a fatal-error result instead of one being picked.
            default:
                return AuthorizeResult.Unauthorized(()=>
                    new FatalErrorKelpieException($"Le type {type.FullName} ne peut avoir plus d'un attribut de type {typeof(TAllow).FullName}")
                );
        }
    }

    /// <summary>
    /// Maps the action attribute type to its Kelpie right and reports whether the principal holds
    /// it.
    /// </summary>
    private static async Task<bool> AuthorizeFromRights<T, TAllow>(IHumbabaAuthorizationService humbabaAuthorizationService, ClaimsPrincipal claimsPrincipal)
        where T : IKelpieData where TAllow : IAllowAttribute
    {
        HumbabaAuthorizationResult result=null;
        var type = typeof(TAllow);
        // The comparison is on exact types, so a subclass such as AllowAnonymousCreateAttribute
        // matches no branch.
        if (type == typeof(AllowCreateAttribute))
        {
            result = await humbabaAuthorizationService.AuthorizeAsync<KelpieCreate<T>>(
                claimsPrincipal: claimsPrincipal);
        }
        else if (type == typeof(AllowReadAttribute))
        {
            result = await humbabaAuthorizationService.AuthorizeAsync<KelpieRead<T>>(
                claimsPrincipal: claimsPrincipal);
        }
        else if (type == typeof(AllowUpdateAttribute))
        {
            result = await humbabaAuthorizationService.AuthorizeAsync<KelpieUpdate<T>>(
                claimsPrincipal: claimsPrincipal);
        }
        else if (type == typeof(AllowDeleteAttribute))
        {
            result = await humbabaAuthorizationService.AuthorizeAsync<KelpieDelete<T>>(
                claimsPrincipal: claimsPrincipal);
        }
        // When no branch matched, result stays null and this returns false, which sends Authorize
        // on to the attribute stage.
        return result?.Succeeded ?? false;
    }
}
