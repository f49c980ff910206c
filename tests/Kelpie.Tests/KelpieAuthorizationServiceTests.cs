/*
 * Checks each way KelpieAuthorizationService decides. A held Kelpie right succeeds before any
 * attribute is looked at. With no right and no Allow attribute the result is Forbidden. Two Allow
 * attributes for one action are a fatal error. Anonymous attributes admit everyone, plain ones
 * need a signed-in user, and ones with a right type need that right.
 */
using System.Threading.Tasks;
using Humbaba.Authorization.Services;
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Exceptions;
using Kelpie.Abstractions.Rights;
using Kelpie.Core.Implementations;
using Xunit;
using static Kelpie.Tests.Principals;

namespace Kelpie.Tests
{
	public class KelpieAuthorizationServiceTests
	{
		/// <summary>
		/// Humbaba grants a right only when the principal has a role named after the right type, so
		/// Principals.Holding decides every grant here.
		/// </summary>
		private readonly KelpieAuthorizationService _service = new KelpieAuthorizationService(new HumbabaAuthorizationService());

		[Fact]
		public async Task RightGrantedByHumbabaAuthorizesWithoutAttribute()
		{
			Assert.True((await _service.Authorize<Bare, AllowCreateAttribute>(Holding(typeof(KelpieCreate<Bare>)))).Success);
			Assert.True((await _service.Authorize<Bare, AllowReadAttribute>(Holding(typeof(KelpieRead<Bare>)))).Success);
			Assert.True((await _service.Authorize<Bare, AllowUpdateAttribute>(Holding(typeof(KelpieUpdate<Bare>)))).Success);
			Assert.True((await _service.Authorize<Bare, AllowDeleteAttribute>(Holding(typeof(KelpieDelete<Bare>)))).Success);
		}

		[Fact]
		public async Task NoAllowAttributeIsForbidden()
		{
			// The held create right does not cover reading, and Bare has no AllowRead, so nothing
			// grants the read.
			var result = await _service.Authorize<Bare, AllowReadAttribute>(Holding(typeof(KelpieCreate<Bare>)));

			Assert.False(result.Success);
			Assert.Equal("Lire n'est pas authorisé sur Bare", Assert.IsType<ForbiddenKelpieException>(result.GetException()).Message);
		}

		[Fact]
		public async Task TwoAllowAttributesForOneActionAreFatal()
		{
			// Holding() is signed in and has no rights, so the result comes only from Note's two
			// delete attributes.
			var result = await _service.Authorize<Note, AllowDeleteAttribute>(Holding());

			Assert.False(result.Success);
			Assert.IsType<FatalErrorKelpieException>(result.GetException());
		}

		[Fact]
		public async Task AllowAnonymousAuthorizesAnAnonymousUser()
		{
			Assert.True((await _service.Authorize<Note, AllowReadAttribute>(Anonymous)).Success);
		}

		[Fact]
		public async Task AllowNeedsASignedInUser()
		{
			Assert.IsType<UnauthorizedKelpieException>((await _service.Authorize<Note, AllowCreateAttribute>(Anonymous)).GetException());
			// A call with no principal is treated like an anonymous user.
			Assert.IsType<UnauthorizedKelpieException>((await _service.Authorize<Note, AllowCreateAttribute>()).GetException());
			Assert.True((await _service.Authorize<Note, AllowCreateAttribute>(Holding())).Success);
		}

		[Fact]
		public async Task AllowWithRightNeedsTheRight()
		{
			// A signed-in user is not enough for AllowUpdate<Editor>; without the Editor role the
			// result is Forbidden, not Unauthorized.
			var refused = await _service.Authorize<Note, AllowUpdateAttribute>(Holding());

			Assert.False(refused.Success);
			Assert.IsType<ForbiddenKelpieException>(refused.GetException());
			// The role named after Editor satisfies the right that the attribute names.
			Assert.True((await _service.Authorize<Note, AllowUpdateAttribute>(Holding(typeof(Editor)))).Success);
		}
	}
}
