using System.Linq;
using UnityEngine;
using Xunit;

public class ObstacleTests : Game
{
	/// <summary>
	/// True when the part is neither kinematic nor a trigger, so physics moves it and it collides
	/// as a solid body.
	/// </summary>
	static bool Loose(string name)
	{
		var part = Find(name);
		return !part.rigidbody2D.isKinematic && !part.collider2D.isTrigger;
	}

	/// <summary>Level1 with the car driven from x for the frames given.</summary>
	static void Drive(float x, int frames, params string[] hidden)
	{
		Level(1);
		// Deactivating the named objects before placing the car keeps them from blocking the car's
		// path.
		foreach (var name in hidden) Find(name).SetActive(false);
		Place("CarVaz", x);
		Run("key RightArrow " + frames);
	}

	[Fact]
	public void BarrelBlastsOnceFreeingAndPushingWhatIsNear()
	{
		Drive(17, 20);
		Assert.Null(GameObject.Find("BarrelSprite"));
		Assert.True(Find("BarrelSound").audio.isPlaying);
		Assert.True(Find("BoomFx").particleSystem.isPlaying);
		Assert.True(Loose("Fragment"));
		// Clones of the fragment are counted here so the count can be rechecked later.
		int extra = Engine.objects.Count(o => o.name == "Fragment(Clone)");
		Assert.InRange(extra, 0, 4);
		Assert.True(Loose("Box1"));
		Assert.True(Loose("RobotHead"));
		// Box1 stood 2.5 from the barrel: (4 - 2.5) x 100 / 4, for one frame.
		Assert.Equal(37.5f * 0.02f, Find("Box1").rigidbody2D.velocity.x, 3);
		// The barrel itself is left kinematic after it blasts, so it no longer moves under
		// physics.
		Assert.True(Find("Barrel").rigidbody2D.isKinematic);
		Run("key RightArrow 30");
		// An unchanged clone count after 30 more frames shows the barrel blasted only once.
		Assert.Equal(extra, Engine.objects.Count(o => o.name == "Fragment(Clone)"));
	}

	[Fact]
	public void CratesFallApartWhenTheCarHitsThem()
	{
		Drive(19, 20, "Barrel");
		Assert.True(Find("BoxSound").audio.isPlaying);
		Assert.True(Find("BoxS").rigidbody2D.isKinematic);
		Assert.True(new[] { "Box1", "Box2", "Box3" }.All(Loose));
	}

	[Fact]
	public void RobotWalksLeftUntilTheCarOrAPushBreaksIt()
	{
		Level(1);
		Run("frames 10");
		// After 10 frames the robot sits at 23.5 − 10 × 0.5 × 0.02 = 23.4, moving left at 0.5 per
		// frame step of 0.02.
		Assert.Equal(23.5f - 10 * 0.5f * 0.02f, Find("Robot").transform.position.x, 3);
		Assert.True(Find("RobotLegs").animation.isPlaying);
		// A rightward velocity of 0.3 is the push that breaks the robot here.
		Find("Robot").rigidbody2D.velocity = new Vector2(0.3f, 0);
		Run("frames 1");
		Assert.True(Find("RobotSound").audio.isPlaying);
		Assert.True(Find("Oil").particleSystem.isPlaying);
		Assert.False(Find("RobotLegs").animation.isPlaying);
		Assert.True(new[] { "RobotLegs", "RobotBody", "RobotHead" }.All(Loose));
		// Drive reloads the level with the barrel and crate stack hidden, so the car reaches the
		// robot.
		Drive(19, 30, "Barrel", "BoxS");
		Assert.True(Loose("RobotBody"));
	}

	[Fact]
	public void RockSoundsWhenTheCarBumpsIt()
	{
		Drive(5, 5);
		// Five frames from x = 5 are not enough to reach the rock.
		Assert.False(Find("RockSound").audio.isPlaying);
		Run("key RightArrow 20");
		Assert.True(Find("RockSound").audio.isPlaying);
	}

	[Fact]
	public void SlowMotionZoneSlowsTimeAndSoundsOnceThenIsGone()
	{
		Drive(31, 20);
		Assert.Equal(0.2f, Time.timeScale);
		// The physics step shrinks with the time scale: 0.025 × 0.2 = 0.005.
		Assert.Equal(0.005f, Time.fixedDeltaTime);
		Assert.Equal(0.2f, Find("RockSound").audio.pitch);
		Run("key RightArrow 200");
		// Once the car has passed the zone, the time scale, physics step and pitch are back to
		// their normal values.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.025f, Time.fixedDeltaTime);
		Assert.Equal(1, Find("RockSound").audio.pitch);
		Assert.DoesNotContain(Engine.objects, o => o.name == "SlowMotion");
	}

	[Fact]
	public void WatchedObstaclesShowOnApproachAndGoWhenPassed()
	{
		Level(1);
		Assert.False(Find("Bird").activeSelf);
		// At x = 36.5 only the first bird is shown, and the second stays hidden.
		Place("CarVaz", 36.5f);
		Run("frames 2");
		Assert.True(Find("Bird").activeSelf);
		Assert.False(Find("Bird2").activeSelf);
		Place("CarVaz", 49);
		Run("frames 2");
		Assert.DoesNotContain(Engine.objects, o => o.name == "Bird");
		Assert.True(Find("Bird2").activeSelf);
		// At x = 67 the second bird is still shown, and it is removed by x = 69.
		Place("CarVaz", 67);
		Run("frames 2");
		Assert.True(Find("Bird2").activeSelf);
		Place("CarVaz", 69);
		Run("frames 2");
		Assert.DoesNotContain(Engine.objects, o => o.name == "Bird2");
	}

	[Fact]
	public void PlankChangesLayerOnTouchingContaktOrLeavingItsPost()
	{
		Drive(77, 10);
		Assert.Equal(10, Find("Plank").layer);
		// The level is reloaded so the plank is pushed off its post without the car touching it.
		Level(1);
		Find("Plank").rigidbody2D.velocity = new Vector2(10, 0);
		Run("frames 15");
		Assert.Equal(8, Find("Plank").layer);
		// Two more frames set the plank's layer back to 10.
		Run("frames 2");
		Assert.Equal(10, Find("Plank").layer);
	}
}
