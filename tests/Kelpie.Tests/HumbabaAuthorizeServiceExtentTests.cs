/*
 * Tests the Authorize extension called directly on HumbabaAuthorizationService, with the same
 * cases as KelpieAuthorizationService: a held Kelpie right authorizes on its own, and otherwise
 * the Allow attributes on the data type decide.
 */
using System.Threading.Tasks;
using Humbaba.Authorization.Services;
using Kelpie.Abstractions.Attributes;
using Kelpie.Abstractions.Exceptions;
using Kelpie.Abstractions.Extents;
using Kelpie.Abstractions.Rights;
using Xunit;
using static Kelpie.Tests.Principals;

namespace Kelpie.Tests
{
	public class HumbabaAuthorizeServiceExtentTests
	{
		[Fact]
		public async Task AuthorizeFromRightsThenFromTheOneAllowAttribute()
		{
			var humbaba = new HumbabaAuthorizationService();

			Assert.True((await humbaba.Authorize<Bare, AllowCreateAttribute>(Holding(typeof(KelpieCreate<Bare>)))).Success);
			Assert.True((await humbaba.Authorize<Bare, AllowReadAttribute>(Holding(typeof(KelpieRead<Bare>)))).Success);
			Assert.True((await humbaba.Authorize<Bare, AllowUpdateAttribute>(Holding(typeof(KelpieUpdate<Bare>)))).Success);
			Assert.True((await humbaba.Authorize<Bare, AllowDeleteAttribute>(Holding(typeof(KelpieDelete<Bare>)))).Success);
			// KelpieRead is held but update is asked for, and Bare has no AllowUpdate, so the
			// result is Forbidden with a message naming the action and the type.
			var none = await humbaba.Authorize<Bare, AllowUpdateAttribute>(Holding(typeof(KelpieRead<Bare>)));
			Assert.Equal("Mettre à jour n'est pas authorisé sur Bare", Assert.IsType<ForbiddenKelpieException>(none.GetException()).Message);
			Assert.IsType<UnauthorizedKelpieException>((await humbaba.Authorize<Note, AllowCreateAttribute>(Anonymous)).GetException());
			// Holding() with no rights is still signed in, so Note's AllowCreate lets it through,
			// while the anonymous user above was Unauthorized.
			Assert.True((await humbaba.Authorize<Note, AllowCreateAttribute>(Holding())).Success);
			// Note carries both AllowDelete and AllowAnonymousDelete, and two delete attributes
			// give a fatal error rather than a decision.
			Assert.IsType<FatalErrorKelpieException>((await humbaba.Authorize<Note, AllowDeleteAttribute>(Holding())).GetException());
		}
	}
}
