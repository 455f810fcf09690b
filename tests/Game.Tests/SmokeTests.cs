using UnityEngine;
using Xunit;

public class SmokeTests
{
	[Fact]
	public void Countdown()
	{
		Scene.Fresh();
		gameTimer timer = Scene.Add<gameTimer>("status");
		timer.timer = Scene.Add<GUIText>("timer");
		timer.countdown = Scene.Add<GUIText>("countdown");
		timer.With<AudioSource>();
		Engine.Frame();
		Assert.Equal("3", timer.countdown.text);
		Engine.Run(1);
		Assert.Equal("2", timer.countdown.text);
		Engine.Run(1);
		Assert.Equal("1", timer.countdown.text);
		Assert.False(GameManager.can_start);
		Engine.Run(1);
		Assert.Equal("GO !", timer.countdown.text);
		Assert.True(GameManager.can_start);
	}
}
