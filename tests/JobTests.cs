// One test a job of the game, each through the scene's scripts as they join one another.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests : SceneTest
{
	[Fact]
	public void TitleBringsHensAndFeathersAndPlayKeepsTheMusic()
	{
		// Each test builds, by name, only the objects its scene's scripts look up. It then drives
		// them with Engine.Step, Click, Touch and the input hooks, and checks positions, colliders
		// and the log.
		Make("bgsound", typeof(AudioSource));
		MainScene title = Make("title").AddComponent<MainScene>();
		title.HenPrefab = Enumerable.Range(0, 5).Select(i => Engine.Prefab(Make("hen " + i))).ToArray();
		title.feather = Enumerable.Range(0, 8).Select(i => Engine.Prefab(Make("feather " + i))).ToArray();
		// At three seconds the first cloud is between x 4.3 and 4.5. Four seconds later it is
		// between 1.3 and 1.6, so it moves left at about three quarters of a unit a second.
		Engine.Step(3f);
		Transform first = All<Clouds>().Single().transform;
		Assert.InRange(first.position.x, 4.3f, 4.5f);
		Engine.Step(4f);
		Assert.InRange(first.position.x, 1.3f, 1.6f);
		Engine.Step(16f);
		// By 23 seconds six clouds exist at once.
		Assert.Equal(6, All<Clouds>().Length);
		// Engine.Prefab took the templates out of the object list, so all 23 matches are clones
		// made during the run.
		GameObject[] feathers = ((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject))).Where(g => g.name.StartsWith("feather")).ToArray();
		Assert.Equal(23, feathers.Length);
		// No feather clone comes from the first feather prefab.
		Assert.DoesNotContain(feathers, f => f.name == "feather 0(Clone)");
		Assert.Contains("ShowAddBanner TOP_CENTER", Log);
		// OpenURL only logs here, so the two store pages are counted in the log.
		title.OnClickRateUs();
		title.OnClikMoreGames();
		Assert.Equal(2, Log.Count(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")));
		// Loading by name destroys every root object that is not kept, so the clouds go and only
		// bgsound survives.
		title.OnClickPlay();
		Assert.Equal("duckFloating", SceneManager.GetActiveScene().name);
		Assert.NotNull(Find("bgsound"));
		Assert.Empty(All<Clouds>());
	}

	[Fact]
	public void ExitPopUpShowsAndHidesAndEveryButtonClicks()
	{
		ExitPopUp popup = Make("popup").AddComponent<ExitPopUp>();
		GameObject bg = Make("bg", typeof(Image));
		popup.ExitPopBg = bg;
		popup.playOfMainPage = Make("play");
		popup.rateOfMainPage = Make("rate");
		popup.moreFunOfMainPage = Make("more");
		popup.buttonAudioSource = Make("click", typeof(AudioSource)).GetComponent<AudioSource>();
		popup.arrayOfColors = new[] { new Color(1f, 0f, 0f, 1f), new Color(0f, 1f, 0f, 1f) };
		popup.RateUs_Android = "market://rate";
		popup.MoreFun_Android = "market://more";
		// Before any key is pressed, the popup background is hidden.
		Engine.Step(0.1f);
		Assert.False(bg.activeSelf);
		// Escape is held through the six frames of a tenth of a second and then let go, which
		// opens the popup.
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step(0.1f);
		Input.SetKey(KeyCode.Escape, false);
		Assert.True(bg.activeSelf);
		// The opened popup takes one of the two colours and hides the main page buttons.
		Assert.Contains(bg.GetComponent<Image>().color, popup.arrayOfColors);
		Assert.False(popup.playOfMainPage.activeSelf || popup.rateOfMainPage.activeSelf || popup.moreFunOfMainPage.activeSelf);
		foreach (Action press in new Action[] { popup.NoButton, popup.YesButton, popup.rateButton, popup.moreFunButton }) {
			// isPlaying stays true here until Stop, so stopping before each press shows that this
			// press played the click.
			popup.buttonAudioSource.Stop();
			press();
			Assert.True(popup.buttonAudioSource.isPlaying);
		}
		// After No, Yes, rate and more fun, the popup is closed, its colour is back to white and
		// the main buttons show again. Yes quits and the other two open their addresses, all seen
		// only in the log.
		Assert.False(bg.activeSelf);
		Assert.Equal(Color.white, bg.GetComponent<Image>().color);
		Assert.True(popup.playOfMainPage.activeSelf && popup.rateOfMainPage.activeSelf && popup.moreFunOfMainPage.activeSelf);
		Assert.Contains("Quit", Log);
		Assert.Contains("OpenURL market://rate", Log);
		Assert.Contains("OpenURL market://more", Log);
	}

	[Fact]
	public void SelectingAHenRecordsItsNumber()
	{
		selectionScene selection = Make("selection").AddComponent<selectionScene>();
		Engine.Step(0.1f);
		Button hen = Make("hen 4", typeof(Button)).GetComponent<Button>();
		// The listener passes 4, as a scene's hen button would, and invoking it records henNumber
		// 4 in GameManager.
		hen.onClick.AddListener(() => selection.OnClickHen(4));
		hen.onClick.Invoke();
		Assert.Equal(4, GameManager.Instance.henNumber);
		Assert.Contains("ShowAddBanner TOP_CENTER", Log);
	}

	[Fact]
	public void NextButtonLoadsTheChosenSceneThroughTheLoadingScene()
	{
		// The button stores build index 3 and loads LoadingScene by name, which leaves the active
		// scene's buildIndex at -1.
		Make("next").AddComponent<nextSceneScript>().OnClickNextButtoN(3);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		// Loading creates no objects in this engine, so the loading scene's script is added by
		// hand.
		Make("loading").AddComponent<LoadingScene>();
		// The coroutine starts in the first frame at time 1/60 s and waits 2 s, so it comes due
		// near 2.017 s. That is not reached after 1 s, but it is within the 2.5 s reached by the
		// next step.
		Engine.Step(1f);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		Engine.Step(1.5f);
		// Loading by index leaves the name empty, so the build index is what gets checked.
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void FarmingBringsFiveHensOneAtATimeThenTheNextButton()
	{
		// The camera starts left of the farm at x -4.8; after each tap it must have moved past 0.
		At(Find("Main Camera"), -4.8f, 0f);
		Make("clicksound", typeof(AudioSource));
		At(Make("nextButton"), 0f, -1f);
		// The array holds three references to one prefab, so indices 0 to 2 all give the same hen.
		Make("farming").AddComponent<HenFarming>().HenPrefab = Enumerable.Repeat(HenPrefab(typeof(farmingMove)), 3).ToArray();
		// HenFarming.Start resets henCounter and brings the first hen, and two seconds let it
		// reach x -8.5.
		Engine.Step(2f);
		// In round i exactly i hens exist, and the newest waits at -8.5 with its third child's
		// sprite transparent. A tap must move the camera past 0 within 5 s and the hen past 0
		// within 10 s, with its first grandchild's sprite opaque.
		for (int i = 1; i <= 5; i++) {
			farmingMove[] hens = All<farmingMove>();
			Assert.Equal(i, hens.Length);
			GameObject hen = hens.Last().gameObject;
			Assert.Equal(-8.5f, hen.transform.position.x, 2);
			Assert.Equal(0f, hen.transform.GetChild(2).GetComponent<SpriteRenderer>().color.a);
			Engine.Click(hen);
			Engine.Step(5f);
			Assert.True(Pos("Main Camera").x > 0f);
			Engine.Step(5f);
			Assert.True(hen.transform.position.x > 0f);
			Assert.Equal(1f, hen.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a);
		}
		// No sixth hen comes after the fifth, and the next button rises from -1 to 1.
		Assert.Equal(5, All<farmingMove>().Length);
		Assert.Equal(1f, Pos("nextButton").y, 2);
	}

	[Fact]
	public void FeedingTakesFiveHensInTurnToTheFeeder()
	{
		// Sprites named 1 to 10 come in pairs: feeding hen i (from 0) must hide 2i+1 and 2i+2 and
		// show 2i+3 for the next hen.
		MakeAll("{0}", 1, 10, typeof(SpriteRenderer));
		At(Make("nextButton"), 0f, -3f);
		Make("feeding").AddComponent<feedingHen>().HenPrefab = Enumerable.Repeat(HenPrefab(typeof(Animator)), 3).ToArray();
		// feedingHen.Start makes five hens with their colliders off and sends the first to x -4
		// over 3 s, so 3.5 s lets it arrive.
		Engine.Step(3.5f);
		feefingMouseDown[] hens = All<feefingMouseDown>();
		Assert.Equal(5, hens.Length);
		for (int i = 0; i < 5; i++) {
			Assert.Equal(-4f, hens[i].transform.position.x, 2);
			// Only the hen at the feeder can be tapped; the next one keeps its collider off until
			// MoveHentoTarget calls it.
			Assert.False(i < 4 && hens[i + 1].GetComponent<BoxCollider>().enabled);
			Engine.Click(hens[i].gameObject);
			// Sixteen seconds after the tap, the hen's Animator is on and its sprite pair has been
			// swapped for the next one.
			Engine.Step(16f);
			Assert.True(hens[i].GetComponent<Animator>().enabled);
			Assert.False(On<SpriteRenderer>((2 * i + 1) + "") || On<SpriteRenderer>((2 * i + 2) + ""));
			Assert.True(i == 4 || On<SpriteRenderer>((2 * i + 3) + ""));
		}
		// hens[3] was sent toward x 12 over 4 s when hens[4] was called, so it is past 7.
		Assert.True(hens[3].transform.position.x > 7f);
		Assert.Equal(-1f, Pos("nextButton").y, 2);
		// feedingHen.Start set insect to 0, and the round leaves it there.
		Assert.Equal(0, GameManager.Instance.insect);
	}

	[Fact]
	public void EggCollectionFliesFiveHensOffThePostAndBack()
	{
		// a round already played in this run
		GameManager.Instance.henFly = 5;
		GameManager.Instance.Henback = 5;
		Make("EggDontDestroy");
		Make("farwardButton");
		Make("BackwardButton");
		At(Make("nextButton"), 0f, -3f);
		eggCollection collection = Make("collection").AddComponent<eggCollection>();
		collection.HenPrefab = Enumerable.Repeat(HenPrefab(), 3).ToArray();
		// eggCollection must reset henFly and Henback. With a stale henFly of 5, the first tap
		// would raise it to 6 and go straight to Reverse.
		Engine.Step(2.1f);
		Assert.Contains("HideAddBanner", Log);
		HenFlying[] hens = All<HenFlying>();
		foreach (HenFlying hen in hens) {
			// Each hen in turn waits at the post (-9.2, -1.96) with its collider on. A tap flies
			// it up to y 2 over 2 s, which 2.1 s covers, and calls the next hen.
			Assert.Equal(-9.2f, hen.transform.position.x, 2);
			Assert.Equal(-1.96f, hen.transform.position.y, 2);
			Assert.True(hen.GetComponent<BoxCollider>().enabled);
			Engine.Click(hen.gameObject);
			Engine.Step(2.1f);
			Assert.True(hen.transform.position.y > 0f);
		}
		// After the fifth tap, Reverse leaves no HenFlying, puts the camera at x -5.5 and lifts
		// the forward button to -2.5.
		Assert.Empty(All<HenFlying>());
		Assert.Equal(-5.5f, Pos("Main Camera").x, 2);
		Assert.Equal(-2.5f, Pos("farwardButton").y, 2);
		// HenFlyBack turns off the tapped hen's collider at once and turns on the next one's, so
		// all five can be tapped with no step in between.
		foreach (HenFlying hen in hens) {
			Assert.True(hen.GetComponent<BoxCollider>().enabled);
			Engine.Click(hen.gameObject);
			Assert.False(hen.GetComponent<BoxCollider>().enabled);
		}
		// Each hen runs to x -16 in 3 s. The fifth tap sends nextButton from -3 to -1 at speed 2,
		// a distance of 2 that takes 1 s.
		Engine.Step(3.1f);
		Assert.Equal(-16f, hens[0].transform.position.x, 2);
		Assert.Equal(-1f, Pos("nextButton").y, 2);
	}

	/// <summary>
	/// The theory runs once for the egg spa and once for the chicken spa, each with its own
	/// trigger, on the same layout built by Spa.
	/// </summary>
	[Theory]
	[InlineData(typeof(eggspa), typeof(eggSpaTrigger))]
	[InlineData(typeof(chickenSpa), typeof(chickenSpaTrigger))]
	public void SpaWashesEachEggToolByToolThenMovesTheLineOn(Type spa, Type trigger)
	{
		Spa(spa, trigger);
		Engine.Step(0.2f);
		// The water drops start transparent.
		Assert.Equal(0f, Alpha("waterDrop"));
		// The first egg meeting eggCollider stops the line; a second later it has not moved.
		Engine.Touch(Find("eggCollider"), Find("egg 1"));
		float stopped = Pos("line").x;
		Engine.Step(1f);
		Assert.Equal(stopped, Pos("line").x);
		// The four tools in order, each paired with the kind of drop it rubs away and how many of
		// them there are; the fourth tool unlocks eggCollider.
		string[] tools = { "shampoo", "duster", "shower", "dryer", "eggCollider" };
		string[] drops = { "shampooDrops", "soapbubble", "dirt", "waterDrop" };
		int[] counts = { 8, 26, 5, 7 };
		float[] waits = { 3.1f, 4.1f, 7.2f, 8.1f };
		for (int i = 0; i < 4; i++) {
			Engine.Click(Find(tools[i] + "Button"));
			Engine.Step(1f);
			// Rubbing all but the last drop and waiting must not unlock the next tool; rubbing the
			// last one and waiting the same time must.
			Rub(tools[i], drops[i], counts[i] - 1);
			Engine.Step(waits[i]);
			Assert.False(On<BoxCollider>(i < 3 ? tools[i + 1] + "Button" : "eggCollider"));
			Rub(tools[i], drops[i], 1);
			Engine.Step(waits[i]);
			Assert.True(On<BoxCollider>(i < 3 ? tools[i + 1] + "Button" : "eggCollider"));
		}
		// With all four tools done, the line moves on again.
		Engine.Step(1f);
		Assert.True(Pos("line").x > stopped);
		// The egg spa shows the top banner and the chicken spa the bottom one.
		Assert.Contains(spa == typeof(eggspa) ? "ShowAddBanner BannerTop" : "ShowAddBanner Bottom", Log);
	}

	[Fact]
	public void HenSpaBathesTheHenStageByStage()
	{
		// The spa puts its hens under line, and the test reaches them as the line's children.
		GameObject line = Make("line");
		MakeAll("bolt ({0})", 0, 17);
		for (int i = 1; i <= 5; i++)
			At(Make("hen" + i), -6f * i, -1f);
		foreach (string name in new[] { "conveyer_belt_sound", "shampoosound", "shower_sound", "rubbing", "dryersound", "clicksound" })
			Make(name, typeof(AudioSource));
		foreach (string name in new[] { "shampooParticle", "showerParticle", "DryerParticle" })
			Make(name, typeof(ParticleSystem));
		foreach (string name in new[] { "henCollider", "shampoocollider", "soap", "brush", "dryerButton" })
			Make(name, typeof(BoxCollider), typeof(SpaTriggerHen)).GetComponent<BoxCollider>().enabled = name == "henCollider";
		Make("showerButton", typeof(Button));
		Make("hand", typeof(SpriteRenderer));
		MakeAll("hand ({0})", 1, 3, typeof(SpriteRenderer));
		MakeAll("shampooDrop ({0})", 1, 15, typeof(SpriteRenderer));
		foreach (GameObject drop in MakeAll("waterDrop ({0})", 1, 24, typeof(SpriteRenderer)))
			drop.tag = "waterDrop";
		foreach (GameObject bubbles in MakeAll("bubbles ({0})", 0, 4))
			for (int i = 0; i < 25; i++)
				Make("bubble", bubbles, typeof(BoxCollider), typeof(SpriteRenderer)).tag = "soapbubble";
		foreach (GameObject hair in MakeAll("hair {0}", 1, 5, typeof(BoxCollider)))
			hair.tag = "hair";
		Make("dryer");
		Make("skip");
		HenSpa spa = Make("spa").AddComponent<HenSpa>();
		// The five shampoo bottles start hidden with their colliders off, for the spa to show and
		// enable in turn.
		spa.shampoo = MakeAll("shampoo {0}", 0, 5, typeof(BoxCollider), typeof(Animator));
		foreach (GameObject bottle in spa.shampoo) {
			bottle.tag = "shampoo";
			bottle.SetActive(false);
			bottle.GetComponent<BoxCollider>().enabled = false;
		}
		// A second collider on the hen meets henCollider: HenSpa turns the first one off.
		spa.HensPrefab = Enumerable.Repeat(HenPrefab(typeof(BoxCollider)), 3).ToArray();
		Engine.Step(0.2f);
		Assert.Contains("ShowAddBanner CENTER_BOTTOM", Log);
		// The first hen touching henCollider stops the line.
		GameObject hen = line.transform.GetChild(0).gameObject;
		Engine.Touch(Find("henCollider"), hen);
		float stopped = Pos("line").x;
		// After the first shower the line is still stopped, drops 1 to 5 show but drop 6 does not,
		// and the second bottle is ready.
		spa.OnClickShowerButton();
		Engine.Step(5.1f);
		Assert.Equal(stopped, Pos("line").x);
		Assert.True(Alpha("waterDrop (1)") > 0f && Alpha("waterDrop (6)") == 0f);
		Assert.True(spa.shampoo[1].GetComponent<BoxCollider>().enabled);
		// The bottle meeting shampoocollider soaps the hen halfway, and the third bottle appears.
		Engine.Touch(Find("shampoocollider"), spa.shampoo[1]);
		Engine.Step(6.6f);
		Assert.True(spa.shampoo[2].activeSelf && GameManager.Instance.half);
		// The second shower brings the hen's third child down to half alpha.
		spa.OnClickShowerButton();
		Engine.Step(3.6f);
		Assert.Equal(0.5f, hen.transform.GetChild(2).GetComponent<SpriteRenderer>().color.a, 2);
		// Touching every bubble of the first group with the soap marks the hen full and enables
		// the brush.
		foreach (Transform bubble in Find("bubbles (0)").transform)
			Engine.Touch(Find("soap"), bubble.gameObject);
		Engine.Step(3.1f);
		Assert.True(GameManager.Instance.full && On<BoxCollider>("brush"));
		// The third shower clears that sprite completely.
		spa.OnClickShowerButton();
		Engine.Step(4.6f);
		Assert.Equal(0f, hen.transform.GetChild(2).GetComponent<SpriteRenderer>().color.a, 2);
		// After every hair is brushed, 7.4 s of dryer clears the drops, re-enables henCollider and
		// moves the line on.
		foreach (GameObject hair in Tagged("hair"))
			Engine.Touch(Find("brush"), hair);
		Engine.Step(5.1f);
		Engine.Click(Find("dryerButton"));
		Engine.Step(7.4f);
		Assert.Equal(0f, Alpha("waterDrop (1)"), 2);
		Assert.True(On<BoxCollider>("henCollider") && Pos("line").x > stopped);

		// The next hen's soaping counts its own 25 bubbles, and the third hen gets drops 11 to 15.
		Get<BoxCollider>("soap").enabled = true;
		Engine.Touch(Find("soap"), Find("bubbles (1)").transform.GetChild(0).gameObject);
		Engine.Step(3.1f);
		Assert.False(On<BoxCollider>("brush"));
		Engine.Touch(Find("henCollider"), line.transform.GetChild(1).gameObject);
		// Calling MoveLine by hand with the second hen at the collider leaves skip at y 0. Only
		// the third hen's shower lowers it to -2 within 2.5 s.
		spa.MoveLine();
		Assert.Equal(0f, Pos("skip").y);
		Engine.Touch(Find("henCollider"), line.transform.GetChild(2).gameObject);
		spa.OnClickShowerButton();
		Engine.Step(2.5f);
		Assert.Equal(-2f, Pos("skip").y, 2);
		Assert.True(Alpha("waterDrop (11)") > 0f && Alpha("waterDrop (15)") > 0f);
		Assert.True(Alpha("waterDrop (6)") == 0f && Alpha("waterDrop (16)") == 0f);
	}

	[Fact]
	public void EggDecoratingPutsATextureOnEachOfTenEggs()
	{
		Conveyor(typeof(eggTexture));
		// The texture buttons named 1 to 10 start disabled; each egg reaching the collider must
		// enable them.
		foreach (GameObject texture in MakeAll("{0}", 1, 10, typeof(BoxCollider), typeof(textrueMouseDown)))
			texture.GetComponent<BoxCollider>().enabled = false;
		MakeAll("texture ({0})", 1, 10, typeof(SpriteRenderer));
		MakeAll("egg{0}Texture", 1, 10, typeof(SpriteRenderer));
		Make("ok", typeof(BoxCollider), typeof(textrueMouseDown));
		Make("Lovely", typeof(AudioSource));
		Engine.Step(0.1f);
		for (int egg = 1; egg <= 10; egg++) {
			Engine.Touch(Find("eggCollider"), Find("egg " + egg));
			float stopped = Pos("line").x;
			Assert.True(On<BoxCollider>("3"));
			// Pressing button 3 copies texture (3)'s sprite onto this egg's texture and records
			// "3" for the egg.
			Get<textrueMouseDown>("3").ONClickTextureButtons(3);
			Assert.Same(Get<SpriteRenderer>("texture (3)").sprite, Get<SpriteRenderer>("egg" + egg + "Texture").sprite);
			Assert.Equal("3", GameManager.Instance.textureName[egg]);
			// The line waits until ok is pressed. ok disables the buttons again, and the line
			// moves on within half a second.
			Engine.Step(0.5f);
			Assert.Equal(stopped, Pos("line").x);
			Engine.Click(Find("ok"));
			Assert.False(On<BoxCollider>("3"));
			Engine.Step(0.5f);
			Assert.True(Pos("line").x > stopped);
		}
		Assert.Contains("ShowAddBanner BannerTop", Log);
		// After the tenth egg, the next button rises to -1 within 2 s.
		Engine.Step(2f);
		Assert.Equal(-1f, Pos("nextButton").y, 2);
	}

	[Fact]
	public void ChickColouringTintsTheChickAndSprayRevealsIt()
	{
		Conveyor(typeof(chickenSprayTirgger));
		// The line starts at x 60; when the chick is done it ends at 63.5.
		At(Find("line"), 60f, 0f);
		MakeAll("color ({0})", 1, 5, typeof(Button));
		Make("ColorInSpray", typeof(SpriteRenderer));
		MakeAll("spray_color ({0})", 1, 5, typeof(SpriteRenderer));
		MakeAll("Colored ({0})", 1, 10, typeof(SpriteRenderer));
		MakeAll("colored_{0}", 1, 5, typeof(SpriteRenderer));
		Make("ok");
		At(Make("next"), 0f, -3.8f);
		Make("spray", typeof(BoxCollider), typeof(Mask_Script), typeof(Drag)).GetComponent<Mask_Script>().Tag_String = "mask";
		// The 186 mask dots start with their masks off, and the spray must touch every one.
		foreach (GameObject dot in MakeAll("dot {0}", 1, 186, typeof(BoxCollider), typeof(SpriteMask))) {
			dot.tag = "mask";
			dot.GetComponent<SpriteMask>().enabled = false;
		}
		chickenSpray spray = Make("sprayer").AddComponent<chickenSpray>();
		spray.sprayParticle = MakeAll("particle {0}", 0, 5);
		spray.spray = MakeAll("spray particle {0}", 0, 5, typeof(ParticleSystem)).Select(p => p.GetComponent<ParticleSystem>()).ToArray();
		Engine.Step(0.1f);
		Engine.Touch(Find("eggCollider"), Find("egg 1"));
		float stopped = Pos("line").x;
		Assert.True(On<Button>("color (1)") && On<Button>("color (5)"));
		// Colour 2 copies colored_2 onto the chick and spray_color (2) into the spray, and shows
		// only sprayParticle[2].
		spray.OnClickColorButton(2);
		Assert.Same(Get<SpriteRenderer>("colored_2").sprite, Get<SpriteRenderer>("Colored (1)").sprite);
		Assert.Same(Get<SpriteRenderer>("spray_color (2)").sprite, Get<SpriteRenderer>("ColorInSpray").sprite);
		Assert.True(spray.sprayParticle[2].activeSelf && !spray.sprayParticle[1].activeSelf);
		spray.OnClickOkButton();
		// Pressing the spray plays particle system 2.
		Engine.MouseDown(Find("spray"));
		Assert.True(spray.spray[2].isPlaying);
		foreach (GameObject dot in Tagged("mask").Take(185))
			Engine.Touch(Find("spray"), dot);
		// With one dot still untouched, next stays at -3.8 and the line waits.
		Engine.Step(1f);
		Assert.Equal(-3.8f, Pos("next").y, 2);
		Assert.Equal(stopped, Pos("line").x);
		// Touching the last dot and letting go raises next to -1 and turns every dot's mask on.
		Engine.Touch(Find("spray"), Tagged("mask").Last());
		Engine.MouseUp();
		Engine.Step(1f);
		Assert.Equal(-1f, Pos("next").y, 2);
		Assert.True(Tagged("mask").All(d => d.GetComponent<SpriteMask>().enabled));
		spray.OnClikNext();
		Engine.Step(4f);
		Assert.Equal(63.5f, Pos("line").x, 2);
		Assert.Equal(-1f, Pos("nextButton").y, 2);
	}

	[Fact]
	public void DecoratedChickRidesTheTrolley()
	{
		foreach (string name in new[] { "chainButton", "glassesButton", "hatButton", "MoveToNextScene", "wheel", "wheel (1)", "ok" })
			Make(name);
		foreach (string name in new[] { "colored_chick", "chainInNeck", "glassesOnEyes", "hatOnHead", "chain2", "glass1", "hat3", "hand" })
			Make(name, typeof(SpriteRenderer));
		Make("clicksound", typeof(AudioSource));
		Make("nextButton");
		At(Make("targetChick"), 3f, 1f);
		GameObject body = Make("body", typeof(BoxCollider));
		body.GetComponent<BoxCollider>().enabled = false;
		GameObject trolley = Make("trolley", typeof(BoxCollider), typeof(DecorationTrigger));
		// The colour chosen earlier is carried in GameManager and shown on colored_chick.
		GameManager.Instance.colorChick_sprite = new Sprite();
		DecorationScript decoration = Make("decoration").AddComponent<DecorationScript>();
		Engine.Step(0.1f);
		Assert.Same(GameManager.Instance.colorChick_sprite, Get<SpriteRenderer>("colored_chick").sprite);
		// Each accessory is chosen by naming its kind and then its number. ok stays at y 0 until
		// all three are chosen, then rises to -1.
		decoration.SetString("chain");
		decoration.ShowChain(2);
		decoration.SetString("glass");
		decoration.ShowGlass(1);
		Engine.Step(0.5f);
		Assert.Equal(0f, Pos("ok").y);
		decoration.SetString("hat");
		decoration.ShowHat(3);
		Assert.Same(Get<SpriteRenderer>("hat3").sprite, Get<SpriteRenderer>("hatOnHead").sprite);
		Engine.Step(1f);
		Assert.Equal(-1f, Pos("ok").y, 2);
		decoration.OnClickOkButton();
		// Dragging with the pointer at (400, 300) moves the body right, past x 1. Dropping it on
		// the trolley snaps it to targetChick's x of 3 under MoveToNextScene and turns the wheel
		// to a negative z angle.
		Engine.MouseDown(body);
		Input.mousePosition = new Vector3(400f, 300f, 0f);
		Engine.MouseDrag();
		Assert.True(body.transform.position.x > 1f);
		Engine.Touch(trolley, body);
		Engine.MouseUp();
		Engine.Step(1.5f);
		Assert.Equal(3f, body.transform.position.x);
		Assert.Same(Find("MoveToNextScene").transform, body.transform.parent);
		Assert.True(Find("wheel").transform.eulerAngles.z < 0f);
		Assert.Contains("ShowAddBanner Bottom", Log);
	}

	[Fact]
	public void RotatTurnsTheGridWithThePointer()
	{
		GameObject grid = At(Make("grid"), 1f, 1f);
		grid.transform.eulerAngles = new Vector3(0f, 0f, 30f);
		Make("rotator").AddComponent<Rotat>().myCam = Camera.main;
		Vector3 centre = Camera.main.WorldToScreenPoint(grid.transform.position);
		// The pointer moves from 50 px above the grid's centre (90°) to 50 px left of it (180°),
		// so the grid turns by that 90°, from 30 to 120. After release, moving the pointer no
		// longer turns it.
		Input.mousePosition = centre + new Vector3(0f, 50f, 0f);
		Engine.MouseDown(grid);
		Engine.Step(0.1f);
		Assert.Equal(30f, grid.transform.eulerAngles.z, 2);
		Input.mousePosition = centre + new Vector3(-50f, 0f, 0f);
		Engine.Step(0.1f);
		Assert.Equal(120f, grid.transform.eulerAngles.z, 2);
		Engine.MouseUp();
		Input.mousePosition = centre;
		Engine.Step(0.1f);
		Assert.Equal(120f, grid.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void TrolleyWalksWhileForwardIsHeld()
	{
		GameObject forward = Make("farward", typeof(BoxCollider), typeof(trollyScript));
		Make("legs", typeof(Animator)).GetComponent<Animator>().enabled = false;
		At(Make("trollyCharacter"), 4f, 0f);
		Make("trolley moving", typeof(AudioSource));
		At(Make("nextButton"), 0f, -3f);
		Engine.Step(0.1f);
		// Holding forward for 0.5 s walks the character from x 4 to about 5 with the legs
		// animating and the sound playing; letting go stops all three.
		Engine.MouseDown(forward);
		Engine.Step(0.5f);
		Assert.True(On<Animator>("legs") && Get<AudioSource>("trolley moving").isPlaying);
		Engine.MouseUp();
		float x = Pos("trollyCharacter").x;
		Engine.Step(0.5f);
		Assert.InRange(x, 4.9f, 5.1f);
		Assert.Equal(x, Pos("trollyCharacter").x);
		Assert.False(On<Animator>("legs") || Get<AudioSource>("trolley moving").isPlaying);
		// The next button waits until forward has been held another 2 s. It then rests at -1 with
		// no iTween left, because a finished tween removes itself.
		Assert.Equal(-3f, Pos("nextButton").y);
		Engine.MouseDown(forward);
		Engine.Step(2f);
		Assert.Equal(-1f, Pos("nextButton").y, 2);
		Assert.Null(Find("nextButton").GetComponent<iTween>());
		Assert.Contains("ShowAddBanner BOTTOM_CENTER", Log);
	}

	[Fact]
	public void EndingUnlocksTheNextHenAndTheTrainCarriesTheChicks()
	{
		PlayerPrefs.SetInt("Hen", 2);
		Make("body", typeof(SpriteRenderer));
		Make("trainFront");
		MakeAll("wheel ({0})", 1, 12);
		Make("bgSounds");
		Make("bgsound");
		At(Make("nextButton"), 0f, -3f);
		lastScene ending = Make("ending").AddComponent<lastScene>();
		// lastScene raises Hen from 2 to 3 as soon as it is added, before any frame is stepped.
		Assert.Equal(3, PlayerPrefs.GetInt("Hen"));
		// Two seats at x 1 and 2; the second has sorting order 7.
		ending.targets = new[] { At(Make("seat 1", typeof(SpriteRenderer)), 1f, 0f), At(Make("seat 2", typeof(SpriteRenderer)), 2f, 0f) };
		ending.targets[1].GetComponent<SpriteRenderer>().sortingOrder = 7;
		Engine.Step(2f);
		Transform train = Find("trainFront").transform;
		// After 2 s both seats ride as children of trainFront and keep their sorting order. Seat 2
		// stays 2 units right of the train, which has moved past x 1.
		Assert.Equal(2, train.childCount);
		Assert.Equal(7, train.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(2f + train.position.x, train.GetChild(1).position.x, 3);
		Assert.True(train.position.x > 1f);
		// bgsound is put under bgSounds.
		Assert.Same(Find("bgSounds").transform, Find("bgsound").transform.parent);
		Assert.Equal(-3f, Pos("nextButton").y);
		Assert.Contains("ShowAddBanner TOP_CENTER", Log);
		// The next button stays at -3 for the first 2 s and reaches 0 by the tenth second.
		Engine.Step(8f);
		Assert.Equal(0f, Pos("nextButton").y, 2);
	}

	[Fact]
	public void RewardedButtonUnlocksForGoodAfterTheVideo()
	{
		GameObject bonus = Make("bonus", typeof(Button), typeof(RewardedButton));
		bonus.GetComponent<RewardedButton>().videoIcon = Make("icon", typeof(Image));
		Engine.Step(0.1f);
		// The ad here is always ready and always finishes, so one click sets bonus to 1, destroys
		// the icon and removes RewardedButton, leaving the button usable.
		bonus.GetComponent<Button>().onClick.Invoke();
		Assert.Contains("Advertisement.Show rewardedVideo", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("bonus"));
		Assert.Null(Find("icon"));
		Assert.Null(bonus.GetComponent<RewardedButton>());
		Assert.True(bonus.GetComponent<Button>().interactable);

		// The log is cleared so the first Show line does not count. A new button then finds bonus
		// already 1 and drops its icon without showing an ad.
		Log.Clear();
		GameObject again = Make("bonus", typeof(Button), typeof(RewardedButton));
		again.GetComponent<RewardedButton>().videoIcon = Make("icon", typeof(Image));
		Engine.Step(0.1f);
		again.GetComponent<Button>().onClick.Invoke();
		Assert.Null(Find("icon"));
		Assert.DoesNotContain("Advertisement.Show rewardedVideo", Log);
	}
}
