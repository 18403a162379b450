using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void ArrowsAccelerateToTheCapJumpOnlyFromTheGroundAndBouncersThrow()
	{
		Game.Start("Level1");
		Game.Land();
		Rigidbody body = Game.Player.rigidbody;
		// Ten steps right give 10, so the arrows add 1 a step; thirty more stop at the cap of 25
		// rather than 40.
		Game.Play("10 right");
		Assert.Equal(10.0f, body.velocity.x, 3);
		Game.Play("30 right");
		Assert.Equal(25.0f, body.velocity.x, 3);
		// With no arrow held the speed falls from 25 to 21 in ten steps, 0.4 a step, and reaches 0
		// within the next 80.
		Game.Play("10");
		Assert.Equal(21.0f, body.velocity.x, 3);
		Game.Play("80");
		Assert.Equal(0.0f, body.velocity.x);
		Assert.Equal(body.transform.position.x, Game.Player.GetComponent<Player>().m_camera.transform.position.x);
		
		// a jump, none in the air, another after landing
		Game.Play("up");
		Assert.Equal(43.0f, body.velocity.y, 3);
		Game.Play("5");
		// After five steps in the air the speed has dropped from 43 to 31, so this press is
		// ignored.
		Game.Play("up");
		Assert.Equal(31.0f, body.velocity.y, 3);
		// Sixty steps are enough to land, so the next press jumps again at 43.
		Game.Play("60");
		Game.Play("up");
		Assert.Equal(43.0f, body.velocity.y, 3);
		
		// the bouncer throws up at its speed, with animation and sound
		Game.Play("60");
		// This puts the player on the bouncer.
		Game.MovePlayer(-10.0f, 2.0f);
		Game.Play("2");
		Assert.True(body.velocity.y > 80.0f);
		Assert.Contains("[animation] Bouncer", Game.Output);
		Assert.Contains("[sound] SuperBounce(Clone)", Game.Output);
		
		// tilt moves the player on a phone
		Application.platform = RuntimePlatform.Android;
		Game.Play("100");
		// A positive tilt drives the player left.
		Game.Play("10 tilt:0.5");
		Assert.True(body.velocity.x < -5.0f);
	}
	
	[Fact]
	public void TapOrClickOnTheJumpButtonJumps()
	{
		Game.Start("MainMenu");
		Game.Land();
		Game.Play("tap:912,84");
		Assert.True(Game.Player.rigidbody.velocity.y > 40.0f);
		Game.Play("60");
		// The button at this point takes a click as well as a tap; the same height off the button
		// does nothing.
		Game.Play("click:912,84");
		Assert.True(Game.Player.rigidbody.velocity.y > 40.0f);
		Game.Play("60");
		Game.Play("click:500,84");
		Assert.True(Game.Player.rigidbody.velocity.y <= 0.0f);
	}
	
	[Fact]
	public void FallingInTheRetryTriggerBringsThePlayerBackAndResetsTheLevel()
	{
		Game.Start("Level1");
		Game.Land();
		
		// the creation trigger starts the spawner; its floor falls out of the retry trigger and is killed
		Game.MovePlayer(-60.0f, 2.0f);
		Game.Play("105");
		RegisterObj fallingFloor = Game.Find<RegisterObj>();
		Assert.NotNull(fallingFloor);
		Game.Play("70");
		// A destroyed Unity object compares false, so this checks that the floor was killed.
		Assert.False(fallingFloor);
		
		// fall in the gap: stopped, then back at the spawn point
		Game.Play("35");
		RegisterObj registered = Game.Find<RegisterObj>();
		Game.MovePlayer(-70.0f, 2.0f);
		Game.Play("35");
		Assert.True(Game.Player.transform.position.y < -20.0f);
		float x = Game.Player.transform.position.x;
		Game.Play("5 right");
		// While the player is stopped after the fall, arrows do not move it.
		Assert.Equal(x, Game.Player.transform.position.x);
		Game.Play("20");
		// Vector3.ToString rounds to one decimal, so this compares the spawn point at that
		// precision.
		Assert.Equal(new Vector3(0.0f, 2.0f, 36.0642f).ToString(), Game.Player.transform.position.ToString());
		Assert.False(registered);
		// The level reset puts a new registered object at height 10.
		Assert.Equal(10.0f, Game.Find<RegisterObj>().transform.position.y, 0);
	}
	
	[Fact]
	public void SpawnersWaitForActivationAndTriggersCreateAndDestroyOnce()
	{
		Game.Start("Level1");
		Game.Land();
		Game.Play("150");
		Assert.Null(Game.Find<RegisterObj>());
		Assert.Equal(2, Game.FindAll<ObjectCreator>().Count);
		
		Game.MovePlayer(-60.0f, 2.0f);
		Game.Play("105");
		// A creation trigger fires once and is then removed.
		Assert.Single(Game.FindAll<ObjectCreator>());
		Assert.Equal(4, Game.FindAll<ObjectDestructor>().Count);
		// Leaving and re-entering the trigger must not create again, so the destructor count stays
		// 4.
		Game.MovePlayer(-50.0f, 2.0f);
		Game.Play("5");
		Game.MovePlayer(-60.0f, 2.0f);
		Game.Play("5");
		Assert.Equal(4, Game.FindAll<ObjectDestructor>().Count);
		
		// the destruction trigger kills the created crate, the spawner, its floor and the linked spinner
		Game.MovePlayer(-110.0f, 2.0f);
		Game.Play("2");
		Assert.Empty(Game.FindAll<ObjectDestructor>());
	}
	
	[Fact]
	public void FadersJabbersSpinnersAndParticlesMove()
	{
		Game.Start("Level1");
		Game.Land();
		Assert.Null(GameObject.FindWithTag("RatingBG").collider);
		
		// the jabber pauses 1.5 s, jabs up 20, pauses and comes back
		Transform jabber = Game.Find<ObjectJabber>().transform;
		Assert.Equal(0.5f, jabber.position.y);
		Game.Play("75");
		Assert.Equal(20.5f, jabber.position.y, 0);
		Game.Play("80");
		Assert.Equal(0.5f, jabber.position.y);
		
		GameObject fader = Game.Find<Fader>().gameObject;
		Game.MovePlayer(-25.0f, 8.0f);
		Game.Play("60");
		Assert.True(fader.renderer.enabled);
		Game.Play("30");
		// When faded out, the renderer and the collider are both off.
		Assert.False(fader.renderer.enabled || fader.GetComponent<BoxCollider>().enabled);
		Game.Play("80");
		Assert.True(fader.renderer.enabled && fader.GetComponent<BoxCollider>().enabled);
		Assert.NotEqual(Quaternion.identity.w, Game.Find<ObjectRotator>().transform.rotation.w);
		Assert.NotEqual(Quaternion.identity.w, Game.Find<Rotator>().transform.rotation.w);
		
		// jump dust leaves when its particles are gone
		Game.MovePlayer(10.0f, 2.0f);
		Game.Play("5");
		Game.Play("up");
		Assert.Single(Game.FindAll<PFX>());
		Game.Play("30");
		Assert.Empty(Game.FindAll<PFX>());
	}
}
