// The scenery scripts, and the rules that the jobs rest on: the unlock, the skip thresholds.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds just the named or tagged objects its script needs, steps the engine by set
/// seconds, then checks positions, enabled flags or stored values; the base constructor has already
/// reset the engine and GameManager.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void SkyGoesUpAndBackAndEyesBlink()
	{
		GameObject sky = Make("sky");
		sky.AddComponent<skyAnimation>();
		closeEyes eyes = Make("eyes").AddComponent<closeEyes>();
		eyes.closeEye = Make("closed", typeof(SpriteRenderer));
		// Steps add up: the closed sprite is expected off at 0.5 s, on at 1.25 s and off again at
		// 1.75 s.
		Engine.Step(0.5f);
		Assert.False(On<SpriteRenderer>("closed"));
		Engine.Step(0.75f);
		Assert.True(On<SpriteRenderer>("closed"));
		Engine.Step(0.5f);
		Assert.False(On<SpriteRenderer>("closed"));
		// At 6.05 s the sky should sit near y 2.28, and at 12.05 s it should be back at 0, each
		// compared to one decimal place.
		Engine.Step(4.3f);
		Assert.Equal(2.28f, sky.transform.position.y, 1);
		Engine.Step(6f);
		Assert.Equal(0f, sky.transform.position.y, 1);
	}

	[Fact]
	public void FeathersStopAndSwayAndTheLastColliderRemovesThem()
	{
		GameObject first = Make("feather Collider (1)", typeof(BoxCollider), typeof(featherCollider));
		GameObject last = Make("feather Collider (2)", typeof(BoxCollider), typeof(featherCollider));
		GameObject feather = Make("feather", typeof(BoxCollider), typeof(Rigidbody));
		feather.tag = "feathers";
		feather.GetComponent<Rigidbody>().velocity = new Vector3(0f, -1f, 0f);
		// The first collider's touch is expected to stop the feather at once; 1.1 s later its
		// z-rotation should read 30 degrees.
		Engine.Touch(first, feather);
		Assert.Equal(Vector3.zero, feather.GetComponent<Rigidbody>().velocity);
		Engine.Step(1.1f);
		Assert.Equal(30f, feather.transform.eulerAngles.z, 2);
		Engine.Touch(last, feather);
		// After the last collider's touch, the feather must still exist at 1 s and be gone by 1.5
		// s.
		Engine.Step(1f);
		Assert.NotNull(Find("feather"));
		Engine.Step(0.5f);
		Assert.Null(Find("feather"));
		GameObject thing = Make("thing", typeof(BoxCollider));
		Engine.Touch(Make("destroyer", typeof(BoxCollider), typeof(CollisionDestroy)), thing);
		Assert.Null(Find("thing"));
	}

	[Fact]
	public void CameraPansWhileHeldAndFacesItsTarget()
	{
		GameObject forward = Make("farwardButton", typeof(BoxCollider), typeof(MoveCamera));
		// Holding forward for 1 s is expected to leave the camera at x 3 after release; the
		// backward click then moves nothing in 0.5 s.
		Engine.MouseDown(forward);
		Engine.Step(1f);
		Engine.MouseUp();
		Engine.Step(1f);
		Assert.Equal(3f, Pos("Main Camera").x, 1);
		Engine.Click(Make("BackwardButton", typeof(BoxCollider), typeof(MoveCamera)));
		Engine.Step(0.5f);
		Assert.Equal(3f, Pos("Main Camera").x, 1);
		// The target lies at x 13, ahead of the camera's x 3, so facing it gives a yaw of 90
		// degrees.
		Find("Main Camera").AddComponent<CameraTarget>().m_TargetOffset = At(Make("target"), 13f, 0f).transform;
		Engine.Step(0.1f);
		Assert.Equal(90f, Find("Main Camera").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void MasksFillTheChickOnAGrid()
	{
		maskingChicks masking = Make("masking").AddComponent<maskingChicks>();
		masking.maskToInstintiate = Engine.Prefab(Make("mask", typeof(SpriteMask)));
		masking.parent = Make("masks");
		masking.start_point = At(Make("start"), 0f, 1f);
		masking.end_point = At(Make("end"), 0.9f, 0.1f);
		Engine.Step(0.1f);
		Transform masks = Find("masks").transform;
		// 25 masks make a 5 by 5 grid; child 6 is second row, second column, so steps of 0.2 give
		// (0.2, 0.8).
		Assert.Equal(25, masks.childCount);
		Assert.Equal(0.8f, masks.GetChild(6).position.y, 3);
		Assert.Equal(0.2f, masks.GetChild(6).position.x, 3);
	}

	[Theory]
	[InlineData(3, 3, 4)]
	[InlineData(3, 2, 3)]
	[InlineData(5, 5, 5)]
	public void EndingRaisesTheUnlockOnlyForTheHighestHenUpToFive(int stored, int played, int unlocked)
	{
		PlayerPrefs.SetInt("Hen", stored);
		GameManager.Instance.henNumber = played;
		Make("body");
		// No step follows, so the stored unlock must change as the component is added.
		Make("ending").AddComponent<lastScene>();
		Assert.Equal(unlocked, PlayerPrefs.GetInt("Hen"));
	}

	[Theory]
	[InlineData(typeof(eggspa), "EggNumber", 3, false)]
	[InlineData(typeof(eggspa), "EggNumber", 5, true)]
	[InlineData(typeof(chickenSpa), "EggNumber", 4, true)]
	[InlineData(typeof(chickenSpa), "EggNumber", 5, false)]
	[InlineData(typeof(eggTexture), "EggNumber", 5, true)]
	[InlineData(typeof(eggTexture), "EggNumber", 4, false)]
	[InlineData(typeof(chickenSpray), "chicks", 4, true)]
	[InlineData(typeof(chickenSpray), "chicks", 3, false)]
	public void SkipShowsFromItsEggOrChick(Type scene, string counter, int value, bool shown)
	{
		if (scene == typeof(eggTexture))
			Conveyor(scene);
		else if (scene == typeof(chickenSpray))
			Conveyor(typeof(chickenSprayTirgger));
		else
			Spa(scene, typeof(eggSpaTrigger));
		if (scene == typeof(chickenSpray))
			Make("sprayer").AddComponent<chickenSpray>();
		Engine.Step(0.1f);
		// The counter is set by reflection after the first step.
		typeof(GameManager).GetField(counter).SetValue(GameManager.Instance, value);
		Engine.Step(3.5f);
		// The skip starts at y -5; being shown means reaching -2.
		Assert.Equal(shown ? -2f : -5f, Pos("skip").y, 2);
	}
}
