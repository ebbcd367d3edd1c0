/*
 * Checks that saveScore raises the high score, in memory and in PlayerPrefs, and ignores a lower
 * one.
 */
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class GameDataTests
{
	[Fact]
	public void SaveScoreKeepsOnlyABetterScore()
	{
		float best = GameData.highScore + 100;
		GameData.saveScore(best);
		GameData.saveScore(best - 50);
		Assert.Equal(best, GameData.highScore);
		Assert.Equal(best, PlayerPrefs.GetFloat("highscore"));
	}
}
