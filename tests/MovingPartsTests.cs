/*
 * Checks the randomly timed limb animations, the straight-line mover, the looping hint hand and
 * the title screen's eyes and stars. NextMove drives the limb cases. It steps one 60 fps frame at
 * a time and counts a move when a limb's Animator is no longer the component it held before,
 * meaning the script has put a new one in place.
 */
using UnityEngine;
using Xunit;
using static Stage;

public class MovingPartsTests {
	/// <summary>
	/// Runs until one of the two limbs gets a fresh Animator, and checks that it carries its own
	/// controller; gives the seconds that took.
	/// </summary>
	static float NextMove(GameObject right, GameObject left, RuntimeAnimatorController rightClip, RuntimeAnimatorController leftClip) {
		Animator r = right.GetComponent<Animator>(), l = left.GetComponent<Animator>();
		// Gives up after just under twelve seconds of frames and returns -1, which no assertion
		// below accepts.
		for (int frame = 1; frame < 60 * 12; frame++) {
			Host.Run(1 / 60f);
			if (right.GetComponent<Animator>() != r || left.GetComponent<Animator>() != l) {
				GameObject moved = right.GetComponent<Animator>() != r ? right : left;
				// The limb that moved must carry its own side's controller, not the other side's.
				Assert.Same(moved == right ? rightClip : leftClip, moved.GetComponent<Animator>().runtimeAnimatorController);
				return frame / 60f;
			}
		}
		return -1;
	}

	[Fact]
	public void HandsAndLegsRestartTheirAnimationAfterWholeSeconds() {
		Host.Start("characterSelection");
		MoveBabyLegsRandomly legs = Obj("legs").AddComponent<MoveBabyLegsRandomly>();
		legs.right = Obj("rightleg");
		legs.left = Obj("leftleg");
		legs.righthandanimation = new RuntimeAnimatorController();
		legs.lefthandanimation = new RuntimeAnimatorController();
		legs.mintime = 2;
		legs.maxtime = 3;
		MoveCharacterHandsRandomly hands = Obj("hands").AddComponent<MoveCharacterHandsRandomly>();
		hands.right = Obj("right");
		hands.left = Obj("left");
		hands.righthandanimation = new RuntimeAnimatorController();
		hands.lefthandanimation = new RuntimeAnimatorController();
		foreach (GameObject limb in new[] { hands.right, hands.left, legs.right, legs.left }) { limb.AddComponent<Animator>(); }
		// With mintime 2 and maxtime 3, the legs are expected to move every 2 seconds, to one
		// decimal.
		Assert.Equal(2, NextMove(legs.right, legs.left, legs.righthandanimation, legs.lefthandanimation), 1);
		Assert.Equal(2, NextMove(legs.right, legs.left, legs.righthandanimation, legs.lefthandanimation), 1);
		// now starts at 4 because the two leg waits already spent four seconds on the same clock.
		float now = 4, last = 0;
		for (int move = 0; move < 2; move++) {
			now += NextMove(hands.right, hands.left, hands.righthandanimation, hands.lefthandanimation);
			// Hand moves must come 6 to 10 seconds apart, with 0.1 s of frame slack, and land on
			// whole seconds.
			Assert.InRange(now - last, 5.9f, 10.1f);
			Assert.Equal(System.Math.Round(now), now, 1);
			last = now;
		}
	}

	[Fact]
	public void MoversGoInStraightLinesAndTheHintHandLoops() {
		Host.Start("babycordscene");
		GameObject box = Obj("box");
		box.AddComponent<CCMoveTo>().create(new Vector3(4, 2, 0), 2, false);
		MovehandForever hint = Obj("hint").AddComponent<MovehandForever>();
		hint.startpoint = new Vector3(-1, 0, 0);
		hint.movepoint = new Vector3(1, 0, 0);
		// Just past one second of the two-second move, the box is halfway at (2,1) and the hint
		// hand is at its movepoint.
		Host.Run(1 + 1 / 60f);
		Assert.Equal(2, box.transform.position.x, 1);
		Assert.Equal(1, box.transform.position.y, 1);
		Assert.Equal(1, hint.transform.localPosition.x, 2);
		Host.Run(0.11f);
		// 0.11 s later the hand is back at its startpoint, which shows the loop.
		Assert.Equal(-1, hint.transform.localPosition.x, 1);
		Host.Run(1);
		// At about 2.13 s the box rests exactly on its target and does not overshoot.
		Assert.Equal(new Vector3(4, 2, 0), box.transform.position);
		Assert.Equal(1, hint.transform.localPosition.x, 2);
	}

	[Fact]
	public void EyesFollowTheDragAndStarsDrawOnTop() {
		Host.Start("mainscene");
		Camera();
		ParticleRenderer stars = Obj("stars").AddComponent<ParticleRenderer>();
		stars.gameObject.AddComponent<StarParticle>();
		GameObject eye = Obj("eye");
		eye.AddComponent<eyeBallController>();
		GameObject play = Tool<MainScene>("play", null, 5, 4).gameObject;
		Host.Press(play);
		// The play button sits at (5,4); dragging to (3,4.5) turns the eye by (0.1, 0.075).
		Host.Move(new Vector3(3, 4.5f, 0));
		Host.Run(0.1f);
		Assert.Equal(0.1f, eye.transform.localPosition.x, 4);
		Assert.Equal(0.075f, eye.transform.localPosition.y, 4);
		Host.Release();
		// Once the pointer is released, moving it leaves the eye where it was.
		Host.Move(Vector3.zero);
		Host.Run(0.1f);
		Assert.Equal(0.1f, eye.transform.localPosition.x, 4);
		Assert.Equal(100, stars.sortingOrder);
	}
}
