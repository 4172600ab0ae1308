/*
 * Checks the static energy timer and the hint word-wrapper without loading a level.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void EnergyIsSpentOneAtATimeAndRefills()
	{
		Engine.Reset();
		Assert.Equal(0, EnergyManager.RemainingSeconds);
		// Four uses leave about 7200 seconds to wait and play is still allowed. A fifth adds about
		// 1800 more and blocks play until FillEnergy clears it.
		for (int i = 0; i < 4; i++)
			EnergyManager.UseEnergy();
		Assert.InRange(EnergyManager.RemainingSeconds, 7190, 7200);
		Assert.True(EnergyManager.HasEnoughEnergyToPlay());
		EnergyManager.UseEnergy();
		Assert.InRange(EnergyManager.RemainingSeconds, 8990, 9000);
		Assert.False(EnergyManager.HasEnoughEnergyToPlay());
		EnergyManager.FillEnergy();
		Assert.Equal(0, EnergyManager.RemainingSeconds);
		Assert.True(EnergyManager.HasEnoughEnergyToPlay());
	}

	[Fact]
	public void HintTextWrapsWordsIntoLinesOfTheWidth()
	{
		Assert.Equal("aaa bbb\nccc", Constants.ResolveTextSize("aaa bbb ccc", 7));
		// A word wider than the width gets its own line and is not split.
		Assert.Equal("a\nlongword\nb", Constants.ResolveTextSize("a longword b", 4));
	}
}
