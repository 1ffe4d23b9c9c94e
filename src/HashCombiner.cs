namespace au.com.rendaro.simian;

internal sealed class HashCombiner : java.lang.Object
{
	private const int PrimeHashSeed = 31;

	private HashCombiner()
	{
		Assert.Fail("Constructor should not be called");
	}

	// Calculate hashcode inline, using the magic 31 number.
	public static long Combine(long h, long value)
	{
		// Long arithmetic wraps silently on overflow, and these hashes are meant to wrap. Example:
		// Combine(2, 5) = 31 * 2 + 5 = 67.
		return PrimeHashSeed * h + value;
	}
}
