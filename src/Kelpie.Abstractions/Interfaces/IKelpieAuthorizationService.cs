/*
 * Declares the contract for authorizing an action, identified by an allow-attribute type, on a
 * Kelpie data type for an optional principal.
 */
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Exceptions;
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Kelpie.Abstractions.Interfaces
{
	public interface IKelpieAuthorizationService
	{
		Task<AuthorizeResult> Authorize<T, TAllow>(ClaimsPrincipal claimsPrincipal = null)
			where T : IKelpieData
			where TAllow : Attribute, IAllowAttribute;
	}
}
