/*
 * Checks the scrolling background through its transforms: the background's children are the lines,
 * and each line's children are its tiles. xUnit builds a fresh instance per test, so every test
 * starts from a controller that has been sent Start. Tests then move the bottom, send Update, or
 * call the controller directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BackgroundControllerTests
{
	readonly GameObject m_bottom = new GameObject("Bottom");
	readonly GameObject m_background = new GameObject("Background");
	readonly BackgroundController m_controller;

	public BackgroundControllerTests()
	{
		m_controller = m_background.AddComponent<BackgroundController>();
		m_controller.m_backgroundTilePrefab = new GameObject("Tile");
		m_controller.m_backgroundSounds = new[] { m_background.AddComponent<AudioSource>(), m_background.AddComponent<AudioSource>(), m_background.AddComponent<AudioSource>() };
		m_controller.m_botPos = m_bottom.transform;
		m_background.SendMessage("Start");
	}

	// 20 lines 1.6 apart from pFirstY, each of seven tiles from x -4.6 to 5.0.
	void AssertLines(float pFirstY)
	{
		// Lines are sorted by height, so the check does not depend on the order the lines sit in
		// among the children.
		List<Transform> lLines = m_background.transform.Cast<Transform>().OrderBy(pLine => pLine.position.y).ToList();
		Assert.Equal(20, lLines.Count);
		for (int i = 0; i < lLines.Count; i++)
		{
			// The comparison uses three decimal places because float sums drift, for example -8.8
			// + 1.6 × 19 = 21.6 for the top line.
			Assert.Equal(pFirstY + 1.6f * i, lLines[i].position.y, 3);
			// Tiles are not sorted, so they must sit in a line's children from left to right.
			Assert.Equal(new[] { -4.6, -3.0, -1.4, 0.2, 1.8, 3.4, 5.0 }, lLines[i].Cast<Transform>().Select(pTile => System.Math.Round(pTile.position.x, 3)));
		}
	}

	[Fact]
	public void StartLaysTwentyLinesAndPlaysOneTrack()
	{
		AssertLines(-8.8f);
		Assert.Single(m_controller.m_backgroundSounds, pSound => pSound.isPlaying);
	}

	[Fact]
	public void ScrollingRecyclesLinesWithNoGap()
	{
		m_bottom.transform.position = new Vector3(0, -5, 0);
		m_background.SendMessage("Update");
		// -4.0 is -8.8 + 3 × 1.6, the first step above the bottom at -5. The 20 lines then end at
		// 26.4, with no gap between them.
		AssertLines(-4.0f);
	}

	[Fact]
	public void RestartLaysTheStartLinesAgain()
	{
		m_bottom.transform.position = new Vector3(0, 3, 0);
		m_background.SendMessage("Update");
		m_controller.Restart();
		AssertLines(-8.8f);
	}

	[Fact]
	public void StopAllThenPlayRandomStartsOneTrack()
	{
		m_controller.StopAllBackgroundSound();
		Assert.DoesNotContain(m_controller.m_backgroundSounds, pSound => pSound.isPlaying);
		m_controller.PlayRandomSound();
		Assert.Single(m_controller.m_backgroundSounds, pSound => pSound.isPlaying);
	}
}
