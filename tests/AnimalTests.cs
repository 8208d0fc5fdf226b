using UnityEngine;
using Xunit;

public class AnimalTests : GameTest
{
	[Fact]
	public void AnimalsWalkAtTheirKindsSpeedAndDieOnceWhenShot()
	{
		foreach (var kind in new[] { ("RABBIT", 0.3f), ("STAG", 0.7f), ("BEAR", 0.7f) })
		{
			Application.LoadLevel("Forest");
			MoveAnimal animal = Program.Animal(kind.Item1, new Vector3());
			Program.Run(1f);
			Assert.Equal(kind.Item2, animal.transform.position.magnitude, 3);
		}
		MoveAnimal shot = Program.Animal("BEAR", new Vector3(0, 0, 50));
		GameObject bullet = Program.Bullet(shot.transform.position);
		Program.Run(Program.FrameTime);

		Assert.Equal(1, MainController.currentAnimaldeathCount);
		Assert.Equal("deadbody", shot.tag);
		Assert.Equal(new[] { shot.animalSound }, shot.audio.played);
		Assert.True(shot.animation.IsPlaying("4LegsDeath"));
		Assert.True(bullet == null);

		Program.Bullet(shot.transform.position);
		Program.Run(3.8f);
		Assert.Equal(1, MainController.currentAnimaldeathCount);
		Assert.False(shot == null);
		Program.Run(0.3f);
		Assert.True(shot == null);
	}

	[Fact]
	public void BulletMakesNearestAnimalRunForFiveSeconds()
	{
		MoveAnimal near = Program.Animal("STAG", new Vector3());
		MoveAnimal far = Program.Animal("STAG", new Vector3(0, 0, 50));
		Program.Bullet(new Vector3(0, 3, 0));
		Program.Run(4.9f);
		Assert.True(near.animation.IsPlaying("run"));
		Assert.True(far.animation.IsPlaying("walk"));
		Program.Run(0.2f);
		Assert.True(near.animation.IsPlaying("walk"));
	}

	[Fact]
	public void BulletScaresNoneOutOfReachAndShotRunnerStaysDown()
	{
		Program.Bullet(new Vector3(0, 100, 0));
		Program.Run(Program.FrameTime);

		MoveAnimal animal = Program.Animal("BEAR", new Vector3());
		Program.Bullet(new Vector3(0, 6, 0));
		Program.Run(Program.FrameTime);
		Assert.True(animal.animation.IsPlaying("walk"));

		Program.Bullet(new Vector3(0, 3, 0));
		Program.Run(2f);
		Program.Bullet(animal.transform.position);
		Program.Run(3.1f);
		Assert.False(animal == null);
		Assert.False(animal.animation.IsPlaying("walk"));
	}

	[Fact]
	public void GravityFallSpeedGrowsEachSecond()
	{
		GameObject body = new GameObject("Body");
		body.AddComponent<CharacterController>();
		body.AddComponent<AIAnimalGravity>();
		Program.Run(1f);

		// Each of the 30 frames adds 9.8 / 30 to the fall speed, then falls by that speed / 30.
		Assert.Equal(-9.8f / 900 * (30 * 31 / 2), body.transform.position.y, 3);
	}

	[Fact]
	public void BearIdlesAndSometimesRoars()
	{
		GameObject bear = new GameObject("BEAR");
		Animation clips = bear.AddComponent<Animation>();
		foreach (string clip in new[] { "walk", "idle4Legs", "4LegsRoar" })
			clips.AddClip(new AnimationClip { length = 1f }, clip);
		bear.AddComponent<BeerAnimationController>();
		Program.Run(1.9f);
		Assert.True(clips.IsPlaying("walk"));
		Program.Run(0.2f);
		Assert.False(clips.IsPlaying("walk"));

		int roars = 0;
		for (int i = 0; i < 300; i++)
		{
			Engine.Step(5f);
			roars += clips.IsPlaying("4LegsRoar") ? 1 : 0;
			Assert.True(clips.IsPlaying("4LegsRoar") || clips.IsPlaying("idle4Legs"));
		}
		Assert.InRange(roars, 10, 60);
	}

	[Fact]
	public void MarkerKeepsOnlyParentsYaw()
	{
		Transform player = new GameObject("Player").transform;
		player.localEulerAngles = new Vector3(20, 70, 10);
		GameObject marker = new GameObject("Marker");
		marker.transform.parent = player;
		marker.AddComponent<MarkerRotation>();
		Program.Run(Program.FrameTime);

		// Level in the world, turned only by the parent's yaw.
		Quaternion level = Quaternion.Euler(new Vector3(0, 70, 0)), actual = marker.transform.rotation;
		Assert.Equal(1f, System.Math.Abs(level.x * actual.x + level.y * actual.y + level.z * actual.z + level.w * actual.w), 4);
	}
}
