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

public class CarSmokeTests
{
	[Fact]
	public void Drives()
	{
		Scene.Fresh();
		Car car = CarScene.Build();
		GameManager.can_start = true;
		Engine.Run(2);
		for (int i = 0; i < 8; i++) { Engine.Frame(); System.Console.WriteLine("rest " + car.transform.position.y + " v " + car.rigidbody.velocity.y + " off " + global::Wheel.wheeloff); }
		Assert.InRange(car.transform.position.y, 0.3f, 1f);
		Input.SetAxis("Vertical", 1);
		for (int i = 0; i < 6; i++) { Engine.Run(0.5f); System.Console.WriteLine(car.transform.position + " v " + car.rigidbody.velocity + " ms " + car.motorSpeed); }
		Assert.True(car.transform.position.z > 1);
	}
}
