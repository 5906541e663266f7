/*
 * Two generators seeded 42 must match draw for draw, stay within 0 to 0.9999999999 and vary; seeds
 * 0 and 1 must give identical raw values.
 */
using ComponentEngine;
using Xunit;

public class Taus2Tests
{
	[Fact]
	public void SeedGivesOneSequenceOfUnitDoubles()
	{
		Taus2 a = new Taus2(42);
		Taus2 b = new Taus2(42);
		Taus2 zero = new Taus2(0);
		Taus2 one = new Taus2(1);
		double last = -1;
		bool differs = false;
		for (int i = 0; i < 1000; i++)
		{
			double value = a.taus2_get_double();
			Assert.Equal(value, b.taus2_get_double());
			Assert.InRange(value, 0.0, 0.9999999999);
			Assert.Equal(one.taus2_get(), zero.taus2_get());
			differs |= i > 0 && value != last;
			last = value;
		}
		Assert.True(differs);
	}
}
