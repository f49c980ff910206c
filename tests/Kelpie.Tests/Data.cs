/*
 * Test fixtures. Bare has no Allow attributes, so only held rights authorize it. Note has two
 * delete attributes, which makes deletion fatal. Principals builds users whose roles are right
 * type names.
 */
using System;
using System.Linq;
using System.Security.Claims;
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Interfaces;
using Kelpie.Abstractions.Rights;

namespace Kelpie.Tests
{
	public class Bare : IKelpieData
	{
		public string Id { get; set; }
	}

	[AllowAnonymousRead]
	[AllowCreate]
	[AllowUpdate<Editor>]
	[AllowDelete]
	[AllowAnonymousDelete]
	public class Note : IKelpieData
	{
		public string Id { get; set; }
	}

	public class Editor : KelpieRight
	{
	}

	public static class Principals
	{
		public static readonly ClaimsPrincipal Anonymous = new ClaimsPrincipal(new ClaimsIdentity());

		public static ClaimsPrincipal Holding(params Type[] rights)
		{
			// The authentication type makes the user signed in even with no rights. Each role is
			// the type's ToString(), for example "Kelpie.Tests.Editor".
			return new ClaimsPrincipal(new ClaimsIdentity(rights.Select(right => new Claim(ClaimTypes.Role, right.ToString())), "Tests"));
		}
	}
}
