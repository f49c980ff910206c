/*
 * Checks that Instantiate, with or without a source identity, returns a new object of the same
 * closed generic right type.
 */
using Kelpie.Abstractions.Rights;
using Xunit;

namespace Kelpie.Tests
{
	public class KelpieRightTests
	{
		[Fact]
		public void InstantiateGivesANewInstanceOfTheConcreteRight()
		{
			var right = new KelpieRead<Note>();

			Assert.NotSame(right, Assert.IsType<KelpieRead<Note>>(right.Instantiate()));
			Assert.IsType<KelpieRead<Note>>(right.Instantiate("source"));
		}
	}
}
