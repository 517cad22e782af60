using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's head at (1, 0) beside its body at (0, 0), and the enemy's body with its Rigidbody2D (heavy enough for
/// the upward force to hold it against gravity), RagdollController and AIscript.
/// </summary>
public class AIscriptTests : SceneTest {
	readonly GameObject head;
	readonly GameObject enemy;
	readonly Rigidbody2D rigidbody;
	readonly AIscript ai;

	public AIscriptTests() {
		GameObject player = new GameObject("player");
		GameObject body = new GameObject("body");
		head = new GameObject("head");
		enemy = new GameObject("enemy body");
		// This chained assignment parents both body and head to player.
		body.transform.parent = head.transform.parent = player.transform;
		head.transform.position = new Vector3(1, 0);
		enemy.transform.position = new Vector3(5, 2);
		rigidbody = enemy.AddComponent<Rigidbody2D>();
		// At this mass the upward force of 230 per step gives 9.81 per second squared, cancelling
		// gravity.
		rigidbody.mass = 230f / 9.81f;
		ai = enemy.AddComponent<AIscript>();
		ai.controller = enemy.AddComponent<RagdollController>();
		ai.controller.maxSpeed = 4.5f;
		ai.body = body;
		ai.PlayersHead = head;
	}

	Vector2 Target { get { return (Vector2)Field(ai, "rectcenter").GetValue(ai); } }

	float Distance { get { return ((Vector2)(enemy.transform.position - (Vector3)Target)).magnitude; } }

	int Strategy { get { return (int)Field(ai, "strategy").GetValue(ai); } }

	float TimeForStrategy { get { return (float)Field(ai, "timeforstrategy").GetValue(ai); } }

	/// <summary>Starts the scene, then holds the given strategy.</summary>
	void Use(int strategy) {
		Engine.Frame();
		Field(ai, "strategy").SetValue(ai, strategy);
		// 100 s outlasts every test here, so the strategy cannot change on its own. ChangeStrategy
		// sets 2 to 3 s.
		Field(ai, "timeforstrategy").SetValue(ai, 100f);
	}

	Vector2 TargetFrom(float enemyX, float enemyY) {
		enemy.transform.position = new Vector3(enemyX, enemyY);
		Engine.Frame();
		return Target;
	}

	static void Near(float x, float y, Vector2 actual) {
		Assert.Equal(x, actual.x, 2);
		Assert.Equal(y, actual.y, 2);
	}

	[Fact]
	public void SteersTowardEachStrategysTargetInTurn() {
		int changes = 0;
		Vector2 target = Target;
		float distance = 0;
		for (int frame = 0; frame < 350; frame++) {
			float left = TimeForStrategy;
			Engine.Frame();
			// The velocity never passes maxSpeed of 4.5, within float error.
			Assert.InRange(rigidbody.velocity.magnitude, 0, 4.5f + 1e-3f);
			// Time left rises only when ChangeStrategy picks anew. 350 frames of 0.02 s is 7 s,
			// and at 2 to 3 s a strategy, that leaves room for 2 or 3 changes.
			if (TimeForStrategy > left)
				changes++;
			// The 0.01 floor skips frames in which the enemy has already reached its target.
			if (Target.Equals(target) && distance > 0.01f)
				Assert.True(Distance < distance);
			target = Target;
			distance = Distance;
		}
		Assert.InRange(changes, 2, 3);
	}

	[Fact]
	public void EachStrategyAimsAtItsTarget() {
		Use(2);
		Near(2.8f, 0, TargetFrom(3, 3));

		Field(ai, "strategy").SetValue(ai, 1);
		head.transform.position = new Vector3(-3, 1);
		Near(3.75f, 0.5f, TargetFrom(-5, 0.5f));
		head.transform.position = new Vector3(2, 1);
		Near(-5, -2, TargetFrom(-5, 0.5f));
		Near(-3.75f, 2, TargetFrom(3, 1));
		head.transform.position = new Vector3(-3, -1);
		Near(3.75f, 2, TargetFrom(3, 1));

		Field(ai, "strategy").SetValue(ai, 3);
		head.transform.position = new Vector3(1, 0);
		Near(6.26f + 1 + 2, -3.13f + 2, TargetFrom(1, 2));
		ai.StartRotation(1);
		Near(-6.26f + 1 + 2, 3.13f + 2, TargetFrom(1, 2));

		Field(ai, "strategy").SetValue(ai, -1);
		// With strategy -1 the target is the enemy's own position.
		Near(4, -1, TargetFrom(4, -1));

		Field(ai, "strategy").SetValue(ai, 0);
		HashSet<Vector2> targets = new HashSet<Vector2>();
		for (int frame = 0; frame < 300; frame++) {
			Engine.Frame();
			// With strategy 0 the target stays within x -6..6 and y -3.2..3.2, the arena inset by
			// 1.5 and 0.8.
			Assert.InRange(Target.x, -7.5f + 1.5f, 7.5f - 1.5f);
			Assert.InRange(Target.y, -4 + 0.8f, 4 - 0.8f);
			targets.Add(Target);
		}
		Assert.True(targets.Count > 2);
	}

	[Fact]
	public void VelocityIsTenTimesTheGapUpToMaxSpeedWithTheUpwardForceAdded() {
		rigidbody.mass = 1;
		rigidbody.gravityScale = 0;
		Use(2);
		enemy.transform.position = new Vector3(2.5f, 0);
		Engine.Frame();
		// The target is (2.8, 0), as at TargetFrom(3, 3). The gap of 0.3 gives 10 × 0.3 = 3 in x.
		// At mass 1 with no gravity, y is 230 × 0.02 = 4.6.
		Near(3, 230 * Time.fixedDeltaTime, rigidbody.velocity);
		enemy.transform.position = new Vector3(12.8f, 0);
		Engine.Frame();
		// The gap of 2.8 - 12.8 = -10 gives -100 in x, which is capped to -4.5.
		Near(-4.5f, 230 * Time.fixedDeltaTime, rigidbody.velocity);
	}

	[Fact]
	public void AStrategyRepeatsAtMostTwiceBeforeAnotherIsForced() {
		bool forced = false;
		for (int change = 0; change < 300; change++) {
			int before = Strategy;
			int repeats = (int)Field(ai, "timesinrow").GetValue(ai);
			ai.ChangeStrategy();
			// After two repeats a different strategy is forced; otherwise only 1 or 2 is picked.
			if (repeats >= 2) {
				Assert.NotEqual(before, Strategy);
				forced |= Strategy == 0;
			} else {
				Assert.InRange(Strategy, 1, 2);
			}
			Assert.InRange(TimeForStrategy, 2, 3);
		}
		Assert.True(forced);
	}

	[Fact]
	public void StartRotationTurnsTheWayItIsGivenOrEitherWay() {
		ai.StartRotation(0);
		ai.StartRotation(1);
		Assert.Equal("clockwise\nccw\n", Output);
		Assert.Equal(3, Strategy);
		Assert.InRange(TimeForStrategy, 1, 2);
		for (int call = 0; call < 40; call++)
			ai.StartRotation(5);
		// The split leaves an empty string after the final newline. Forty random turns should show
		// both directions.
		Assert.Equal(new[] { "", "ccw", "clockwise" }, new SortedSet<string>(Output.Split('\n')));
	}
}
