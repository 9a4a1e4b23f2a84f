/*
 * Checks small rule helpers: packing input bits into bytes, seeded random draws, and the sign and
 * direction helpers of _F. The random test rebuilds the engine's world and adds an InputReceiver
 * object before the RandomSeedManager, then compares draws across reseeds.
 */
using System.Linq;
using Funk;
using Xunit;

// The engine stand-in is one world per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
	[Fact]
	public void BitsToBytesPacksEightInputsPerByteHighBitFirst()
	{
		bool[] bits = { true, false, false, false, false, false, false, true, true, true };
		// Ten bits give two bytes: 1000 0001 is 0x81, and the last two bits, padded with zeros,
		// make 1100 0000, which is 0xC0.
		Assert.Equal(new byte[] { 0x81, 0xC0 }, bits.BitsToBytes().ToArray());
		Assert.Equal(0x81, bits.BitsToByte());
		Assert.Empty(new bool[0].BitsToBytes());
	}

	[Fact]
	public void SeededDrawsRepeatAndSurvivalKeepsItsOwnSeed()
	{
		UnityEngine.Engine.Reset();
		new UnityEngine.GameObject("InputReceiver").AddComponent<InputReceiver>();
		RandomSeedManager rnd = new UnityEngine.GameObject("RandomSeedManager").AddComponent<RandomSeedManager>();
		rnd.InitSeed(7);
		int[] first = Enumerable.Range(0, 6).Select(i => rnd.getIntValue(0, 100, "test")).ToArray();
		int survival = rnd.getIntValueSurvival(0, 1000);
		rnd.InitSeed(7);
		Assert.Equal(first, Enumerable.Range(0, 6).Select(i => rnd.getIntValue(0, 100, "test")).ToArray());
		Assert.True(first.Distinct().Count() > 1);
		Assert.NotEqual(survival, rnd.getIntValueSurvival(0, 1000));	// the survival seed was kept from the first InitSeed and moved on
		// End clears the kept survival seed, so the next InitSeed(7) restarts that draw too and it
		// matches the first one.
		rnd.End();
		rnd.InitSeed(7);
		Assert.Equal(survival, rnd.getIntValueSurvival(0, 1000));
	}

	[Fact]
	public void SignAndDirectionHelpers()
	{
		Assert.Equal(-1, _F.GetSign_I(-400));
		Assert.Equal(0, _F.GetSign_I(0));
		Assert.Equal(1f, _F.GetSign_F(0.5f));
		Assert.Equal(0f, _F.GetSign_F(0f));
		Assert.Equal(1, _F.BoolTo1(true));
		Assert.Equal(-1, _F.BoolTo1(false));
		// A true second argument flips the sign.
		Assert.Equal(-1, _F.BoolTo1(true, true));
		Assert.Equal(-1f, _F.SetVecXRev(_F.SetVecNormal()).x);
	}
}
