/*
 * Decides whether a principal may perform the action named by the TAllow attribute type on data
 * type T. Rights from the Humbaba service are checked first. Only when they fail does it inspect T
 * for a single TAllow attribute and let that attribute decide. Zero or several such attributes
 * become unauthorized results whose exceptions are built lazily.
 */
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Exceptions;
using Kelpie.Abstractions.Interfaces;
using Kelpie.Abstractions.Rights;
using Humbaba.Authorization;
using Humbaba.Authorization.Services;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Kelpie.Core.Implementations
{
	/// <summary>
	/// Authorization service implementation that delegates to Humbaba authorization.
	/// For each action type (Create/Read/Update/Delete), Authorize checks the corresponding
	/// policy and rights from Humbaba; if not authorized, looks for TAllow attributes.
	/// </summary>
	public class KelpieAuthorizationService : IKelpieAuthorizationService
	{
		/// <summary>
		/// Used both for the rights lookup and, passed on, by the TAllow attribute's own check.
		/// </summary>
		private IHumbabaAuthorizationService _humbabaAuthorizationService;

		public KelpieAuthorizationService(IHumbabaAuthorizationService humbabaAuthorizationService)
		{
			_humbabaAuthorizationService = humbabaAuthorizationService;
		}

		public async Task<AuthorizeResult> Authorize<T, TAllow>(ClaimsPrincipal claimsPrincipal = null)
			where T : IKelpieData
			where TAllow : Attribute, IAllowAttribute
		{
			// First, check rights/policy from Humbaba
			var authorizedFromRights = await AuthorizeFromRights<T, TAllow>(claimsPrincipal);
			if (authorizedFromRights)
				return AuthorizeResult.Authorized();

			// Otherwise, fall back to attributes on type
			// Récupérer tous les attributs de type TAllow sur la classe T
			var type = typeof(T);
			var attributes = type.GetCustomAttributes<TAllow>();
			
			// Several TAllow attributes on T are treated as a configuration error rather than
			// picking one of them.
			if (attributes.Count() > 1)
			{
				// The exception is wrapped in a delegate, so it is constructed only if that
				// delegate is invoked.
				return AuthorizeResult.Unauthorized(() =>
				{
					return new FatalErrorKelpieException($"Le type {type.FullName} ne peut avoir plus d'un attribut de type {typeof(TAllow).FullName}");
				});
			}

			var personnalisationAuthorize = attributes.FirstOrDefault();
			if (personnalisationAuthorize == null)
			{
				// Falls back to the generic phrase when TAllow carries no DescriptionAttribute;
				// with a description "La lecture" and type Order the message reads "La lecture
				// n'est pas authorisé sur Order".
				var describe = typeof(TAllow).GetCustomAttribute<DescriptionAttribute>()?.Description ?? "Cette action";
				return AuthorizeResult.Unauthorized(() =>
				{
					return new ForbiddenKelpieException($"{describe} n'est pas authorisé sur {type.Name}");
				});
			}

			return await personnalisationAuthorize.AuthorizeAsync(_humbabaAuthorizationService, claimsPrincipal, null);
		}

		private async Task<bool> AuthorizeFromRights<T, TAllow>(ClaimsPrincipal claimsPrincipal)
			where T : IKelpieData
		{
			HumbabaAuthorizationResult result = null;

			// Only the four built-in allow attributes map to a Humbaba requirement; any other
			// TAllow leaves result null.
			if (typeof(TAllow) == typeof(AllowCreateAttribute))
			{
				// The (string)null cast selects the AuthorizeAsync overload taking a policy name.
				result = await _humbabaAuthorizationService.AuthorizeAsync<KelpieCreate<T>>((string)null, claimsPrincipal);
			}
			else if (typeof(TAllow) == typeof(AllowReadAttribute))
			{
				result = await _humbabaAuthorizationService.AuthorizeAsync<KelpieRead<T>>((string)null, claimsPrincipal);
			}
			else if (typeof(TAllow) == typeof(AllowUpdateAttribute))
			{
				result = await _humbabaAuthorizationService.AuthorizeAsync<KelpieUpdate<T>>((string)null, claimsPrincipal);
			}
			else if (typeof(TAllow) == typeof(AllowDeleteAttribute))
			{
				result = await _humbabaAuthorizationService.AuthorizeAsync<KelpieDelete<T>>((string)null, claimsPrincipal);
			}

			// A null result, from an unmapped TAllow, counts as not authorized, so Authorize falls
			// back to the attributes on T.
			return result?.Succeeded ?? false;
		}
	}
}
