/*
 * Checks that Skip is PageSize times CurrentPage: 10 per page on page 3 skips 30 rows, so pages
 * count from zero.
 */
using Kelpie.Abstractions.Models;
using Xunit;

namespace Kelpie.Tests
{
	public class PaginationFilterDataTests
	{
		[Fact]
		public void SkipIsTheRowsBeforeTheCurrentPage()
		{
			Assert.Equal(30, new PaginationFilterData { PageSize = 10, CurrentPage = 3 }.Skip);
		}
	}
}
