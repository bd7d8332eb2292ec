/*
 * Covers shooting, the keeper, character and location setup, view culling and small animation
 * helpers on a built match scene. Input events go through Engine steps, so each MouseDown or
 * MouseUp needs a step before its effect can be checked. The main test follows one shot from swipe
 * through launch, curve, collisions and scoring to the reset that moves the spawn and turns the
 * player. The later tests each create one component, wire its fields and check the state it sets
 * when activated or stepped.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : MatchScene
{
	[Fact]
	public void ALongSwipeInTheAimingAreaShootsAtItsAngleAndADragCurvesTheBall()
	{
		BuildMatch();
		// A swipe starting at x 20 and a shorter swipe from (540, 300) both leave startTimer off.
		// Only a long swipe inside the aiming area starts a shot.
		Input.MouseDown(new Vector2(20, 300));
		Engine.Step();
		Input.MouseUp(new Vector2(700, 900));
		Engine.Step();
		Assert.False(Shoot.startTimer);
		Input.MouseDown(new Vector2(540, 300));
		Engine.Step();
		Input.MouseUp(new Vector2(600, 600));
		Engine.Step();
		Assert.False(Shoot.startTimer);

		Input.MouseDown(new Vector2(540, 300));
		Engine.Step();
		Input.MouseUp(new Vector2(700, 900));
		Engine.Step();
		// The accepted swipe from (540, 300) to (700, 900) gives a Y angle of 10.08 degrees and
		// counts one started shot.
		Assert.True(Shoot.startTimer);
		Assert.Equal(10.08f, Ball.GetComponent<projectileTargeter>().AngleYSwipe, 2);
		Assert.Equal(1, State.TotalShootsStarted);
		Assert.True(Shooter.PlayerAnim.GetBool("ShootBool"));

		// The ball is launched only when the shoot animation fires. It leaves kinematic mode with
		// speed 20 along −z, rotated by the swipe angle, so x = −20·sin 10.08° and z = −20·cos
		// 10.08°.
		Shooter.ShootBallAnimation();
		Rigidbody body = Ball.GetComponent<Rigidbody>();
		Assert.False(body.isKinematic);
		Assert.Equal(-20 * Mathf.Sin(10.08f * Mathf.Deg2Rad), body.velocity.x, 2);
		Assert.Equal(-20 * Mathf.Cos(10.08f * Mathf.Deg2Rad), body.velocity.z, 2);
		Assert.True(Ball.GetComponent<TrailRenderer>().enabled);
		Assert.Equal(0.5f, Ball.GetComponent<TrailRenderer>().time);
		Assert.True(Swipe.ShootStartedBool);
		float startZ = Ball.transform.position.z;

		// A leftward drag during flight over 25 steps must raise the x velocity by more than 1
		// above the launch value. Meanwhile the ball keeps moving toward −z.
		Input.MouseDown(new Vector2(500, 500));
		Engine.Step();
		Input.MouseMove(new Vector2(300, 500));
		Engine.Step(25);
		float curved = body.velocity.x;
		Assert.True(curved > -20 * Mathf.Sin(10.08f * Mathf.Deg2Rad) + 1f);
		Assert.True(Ball.transform.position.z < startZ);
		// After two collisions the curve stops. The x velocity stays exactly at its value from
		// before the hits.
		Ball.SendMessage("OnCollisionEnter", new Collision());
		Ball.SendMessage("OnCollisionEnter", new Collision());
		Engine.Step(5);
		Assert.Equal(curved, body.velocity.x);
		// A wall trigger scores nothing. Two goal triggers count only once: one hit, 25 points,
		// multiplier 1.
		Ball.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<Collider>());
		Assert.Equal(0, State.NewScoreInt);
		Ball.SendMessage("OnTriggerEnter", Goal);
		Ball.SendMessage("OnTriggerEnter", Goal);
		Assert.Equal(new[] { 1, 1, 25, 1 }, new[] { State.NewScoreInt, State.TotalShootsHitted, State.ScoreInt, State.MultiplierCounter });

		// Two seconds after the shot everything resets: the timers stop, the hit counter and
		// velocity are zeroed, and the ball is back at its local origin.
		Engine.Run(2f);
		Assert.False(Shoot.startTimer || Swipe.ShootStartedBool);
		Assert.Equal(0, Ball.GetComponent<HitScript>().HitCounterInt);
		Assert.Equal(Vector3.zero, body.velocity);
		Assert.Equal(Vector3.zero, Ball.transform.localPosition);
		Vector3 spot = Spawn.transform.position;
		// The new spawn point is a whole-number x in [−5, 4] with z in [17, 22].
		Assert.InRange(spot.x, -5, 4);
		Assert.InRange(spot.z, 17, 22);
		Assert.Equal(spot.x, (float)System.Math.Round(spot.x));
		Assert.Equal(Vector3.zero, Spawn.Player_Kid_GO.transform.localPosition);
		Vector3 player = Spawn.PlayerGO.transform.position;
		// The player's yaw is the bearing toward the origin turned by 180° and wrapped into [0,
		// 360). For a player at (0, 0, 20), Atan2(0, −20) = 180°, so the yaw is 0.
		float facing = Mathf.Repeat(Mathf.Atan2(-player.x, -player.z) * Mathf.Rad2Deg - 180, 360);
		Assert.Equal(facing, Spawn.PlayerGO.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void TheKeeperDivesToTheAreaTheBallEntersOnEveryShot()
	{
		BuildMatch();
		PlayGoalKeeperAnim area = Make<PlayGoalKeeperAnim>("TopLeft");
		area.AreasGO = Shoot.KeeperAreasGO;
		area.transform.parent = Shoot.KeeperAreasGO.transform;
		Animator keeper = area.GoalKeeperGO.AddComponent<Animator>();
		// The area reacts only to a ball on layer 10. On layer 0 the keeper stays Idle; on layer
		// 10 the keeper dives to "TopLeft" and the area deactivates itself.
		Activate(area);
		Collider ball = Ball.AddComponent<Collider>();
		for (int shot = 0; shot < 2; shot++)
		{
			keeper.Play("Idle");
			Shoot.Shoot();
			Shooter.ShootBallAnimation();
			// Each new shot must re-activate the area, so the second pass of the loop checks that
			// the dive works on every shot.
			Assert.True(area.gameObject.activeInHierarchy);
			area.gameObject.SendMessage("OnTriggerEnter", ball);
			Assert.Equal("Idle", keeper.CurrentState);
			Ball.layer = 10;
			area.gameObject.SendMessage("OnTriggerEnter", ball);
			Assert.Equal("TopLeft", keeper.CurrentState);
			Assert.False(area.gameObject.activeInHierarchy);
			Ball.layer = 0;
			// Running past ShotTimeF ends the shot before the next pass.
			Engine.Run(Shoot.ShotTimeF + 0.1f);
		}
	}

	[Fact]
	public void PracticeStartsItsFirstAnimationAndPlacesTheBall()
	{
		BuildMatch();
		// The spawn is placed far outside its range first, so a move back into x [−5, 4] shows
		// that PracticeStart placed the ball.
		Spawn.transform.position = new Vector3(50, 0, 50);
		GameObject practice = new GameObject("Practice");
		practice.SetActive(false);
		StartMultiPlayerGame first = Add<StartMultiPlayerGame>(practice);
		first.AnimatorGO.AddComponent<Animator>();
		first.StartStateString = "PracticeIdle";
		first.randomSpawnScript = Spawn;
		practice.AddComponent<PracticeStart>();
		practice.SetActive(true);
		Engine.Step();
		Assert.Equal("PracticeIdle", first.AnimatorGO.GetComponent<Animator>().CurrentState);
		Assert.InRange(Spawn.transform.position.x, -5, 4);

		// Once ENDOFGAME is set, StartFirstAnimation leaves the spawn at x 50.
		State.ENDOFGAME = true;
		Spawn.transform.position = new Vector3(50, 0, 50);
		first.StartFirstAnimation();
		Assert.Equal(50, Spawn.transform.position.x);
	}

	[Fact]
	public void ThePlayerLooksAtItsTarget()
	{
		LookAtScript look = Make<LookAtScript>();
		look.LookAtGO.transform.position = new Vector3(10, 5, 10);
		look.LookAtDirectBool = true;
		look.OutrotationF = 15;
		look.gameObject.SetActive(true);
		// Target at (10, 5, 10) from the origin: the bearing is atan2(10, 10) = 45°, plus
		// OutrotationF 15 = 60°. Pitch stays 0 despite the target's height.
		Assert.Equal(60, look.transform.eulerAngles.y, 2);
		Assert.Equal(0, look.transform.eulerAngles.x);
		look.LookBool = true;
		look.LookAtGO.transform.position = new Vector3(-10, 0, 0);
		Engine.Step();
		// With LookBool on, a step turns toward (−10, 0, 0), giving a yaw of 270°.
		Assert.Equal(270, look.transform.eulerAngles.y, 2);
	}

	/// <summary>
	/// Each mesh starts inactive with one material, so activation and the skin texture can be
	/// checked on it.
	/// </summary>
	static GameObject[] Meshes(params string[] names)
	{
		return names.Select(n =>
		{
			GameObject mesh = new GameObject(n);
			mesh.SetActive(false);
			mesh.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material() };
			return mesh;
		}).ToArray();
	}

	[Fact]
	public void TheChosenCardsMeshSkinAndBallAreSetAndTheOpponentWithItsDefender()
	{
		ObscuredPrefs.SetString("CurrentPlayer", "Dana");
		PlayerMeshes meshes = Make<PlayerMeshes>();
		meshes.MeshesPlayer1.AddRange(Meshes("Alex", "Dana", "Eli"));
		meshes.MeshesPlayer2.AddRange(Meshes("Alex", "Eli"));
		meshes.MeshesPlayer2_Defender.AddRange(Meshes("DefenderAlex", "DefenderEli"));
		meshes.Player1_BallGO.AddComponent<MeshRenderer>();
		meshes.Player2_BalLGO.AddComponent<MeshRenderer>();
		meshes.gameObject.SetActive(true);
		Engine.Step();
		// Only the chosen "Dana" mesh survives, activated and given "Skin Dana" with the "Ball1"
		// texture. The other player-1 meshes are destroyed, which Unity's overloaded == null and
		// bool conversion report.
		Assert.True(meshes.MeshesPlayer1[0] == null);
		Assert.True(meshes.MeshesPlayer1[1].activeSelf);
		Assert.Equal("Skin Dana", meshes.MeshesPlayer1[1].GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture.name);
		Assert.Equal("Ball1", meshes.Player1_BallGO.GetComponent<MeshRenderer>().material.mainTexture.name);
		Assert.False(meshes.MeshesPlayer1[2]);

		MultiPlayer_Opponent opponent = Make<MultiPlayer_Opponent>();
		opponent.AllAvaibleChars.Add(new GameObject("Player2"));
		opponent.AllAvaibleChars[0].SetActive(false);
		opponent.playermeshdestroyScript = meshes;
		opponent.DefenderGO.AddComponent<DefendersScript>();
		opponent.gameObject.SetActive(true);
		// CreateOpponent2 is called twice. Only the first call, "Eli" with aggression 44, takes
		// effect: Eli's mesh and defender are kept and skinned, Alex's are destroyed, and
		// Player2_GO is the existing "Player2" object.
		opponent.CreateOpponent2("Eli", 5, 0, "Player2", 44);
		opponent.CreateOpponent2("Alex", 1, 0, "Player2", 10);
		Engine.Step();
		Assert.True(opponent.AllAvaibleChars[0].activeSelf);
		Assert.Equal(44, opponent.DefenderGO.GetComponent<DefendersScript>().AgressionInt);
		Assert.True(meshes.MeshesPlayer2[0] == null && meshes.MeshesPlayer2_Defender[0] == null);
		Assert.True(meshes.MeshesPlayer2[1].activeSelf && meshes.MeshesPlayer2_Defender[1].activeSelf);
		Assert.Equal("Skin Eli", meshes.MeshesPlayer2_Defender[1].GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture.name);
		Assert.Same(opponent.AllAvaibleChars[0], opponent.Player2_GO);
	}

	/// <summary>
	/// Each call builds a new location that reads the current ObscuredPrefs values when activated.
	/// The lights and both skies start off, so the choice made can be seen.
	/// </summary>
	LocationScript Location()
	{
		LocationScript location = Make<LocationScript>();
		location.SnowLight1.AddComponent<Light>();
		location.SnowLight2.AddComponent<Light>();
		location.SkySnowGO.SetActive(false);
		location.SkyNormalGO.SetActive(false);
		location.gameObject.SetActive(true);
		return location;
	}

	[Fact]
	public void TheSavedLocationSetsPitchWallsKeeperAndSnowLights()
	{
		// Design 9 must give Arab walls with a normal map, an "Arab Winter" floor, a winter keeper
		// skin, snow-tinted lights and the snow sky. Design 2 gives an Industrial floor, the
		// normal sky and white light.
		ObscuredPrefs.SetInt("LocationDesign", 9);
		LocationScript location = Location();
		Assert.Equal("Arab", location.WallMaterial.mainTexture.name);
		Assert.Equal("Arab_normal", location.WallMaterial.GetTexture("_BumpMap").name);
		Assert.Equal("Arab Winter", location.FloorMaterial.mainTexture.name);
		Assert.Equal("Skin Neuer Winter", location.GoalKeeperMaterial.mainTexture.name);
		Assert.Equal(new Color(184f / 255, 231f / 255, 1f, 1f), location.SnowLight1.GetComponent<Light>().color);
		Assert.True(location.SkySnowGO.activeSelf);

		ObscuredPrefs.SetInt("LocationDesign", 2);
		LocationScript industrial = Location();
		Assert.Equal("Industrial", industrial.FloorMaterial.mainTexture.name);
		Assert.True(industrial.SkyNormalGO.activeSelf);
		Assert.Equal(Color.white, industrial.SnowLight1.GetComponent<Light>().color);

		// GameMode 2 with TargetScoreStage 75 makes the floor "Grass Winter". Design 5 in mode 0
		// sets no floor texture at all.
		ObscuredPrefs.SetInt("GameMode", 2);
		ObscuredPrefs.SetInt("TargetScoreStage", 75);
		Assert.Equal("Grass Winter", Location().FloorMaterial.mainTexture.name);

		ObscuredPrefs.SetInt("GameMode", 0);
		ObscuredPrefs.SetInt("LocationDesign", 5);
		Assert.Null(Location().FloorMaterial.mainTexture);
	}

	static RectTransform Element(float y)
	{
		RectTransform rect = (RectTransform)new GameObject("Element").transform;
		rect.position = new Vector3(0, y, 0);
		rect.sizeDelta = new Vector2(108, 108);
		return rect;
	}

	[Fact]
	public void OnlyElementsInTheCameraViewStayActiveAndTheScrollbarResetsOutOfView()
	{
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		camera.orthographic = true;
		camera.transform.position = new Vector3(0, 0, -10);
		RenderJustInView view = Make<RenderJustInView>();
		view.cameraToTest = camera;
		// The elements are 108 units square at y 0, 5.2, 5.4 and −8. Only the first two must stay
		// active in the orthographic camera's view.
		view.ElementsInview.AddRange(new[] { Element(0), Element(5.2f), Element(5.4f), Element(-8) });
		view.gameObject.SetActive(true);
		Engine.Step();
		Assert.Equal(new[] { true, true, false, false }, view.ElementsInview.Select(e => e.gameObject.activeSelf));

		Reset_ScrollView_OutOfView reset = Make<Reset_ScrollView_OutOfView>();
		reset.cameraToTest = camera;
		reset.buttonRect = Element(2);
		reset.scrollrectReset.verticalScrollbar = new GameObject("Scrollbar").AddComponent<Scrollbar>();
		reset.scrollrectReset.verticalScrollbar.value = 0.6f;
		reset.ResetValueF = 1f;
		reset.gameObject.SetActive(true);
		Engine.Step();
		// While the button is in view the scrollbar keeps 0.6. Once the button moves to (4, 2) and
		// out of view, the scrollbar resets to ResetValueF.
		Assert.Equal(0.6f, reset.scrollrectReset.verticalScrollbar.value);
		reset.buttonRect.position = new Vector3(4, 2, 0);
		Engine.Step();
		Assert.Equal(1f, reset.scrollrectReset.verticalScrollbar.value);
	}

	[Fact]
	public void AnimationHelpersPlayTricksEnableTheSecondAnimatorAndSetTheSortingLayer()
	{
		AwesomeAnimation trick = Make<AwesomeAnimation>();
		Animator ball = trick.BallGO.AddComponent<Animator>();
		Animator player = trick.PlayerGO.AddComponent<Animator>();
		trick.gameObject.SetActive(true);
		// Key "1" must not start a trick. Key "2" plays "Trick" on the ball and "mixamo.com 0" on
		// the player.
		Input.PressKey("1");
		Engine.Step();
		Assert.Null(ball.CurrentState);
		Input.PressKey("2");
		Engine.Step();
		Assert.Equal("Trick", ball.CurrentState);
		Assert.Equal("mixamo.com 0", player.CurrentState);

		PaperAnimation paper = Make<PaperAnimation>();
		Animator second = paper.SecondGO.AddComponent<Animator>();
		second.enabled = false;
		// Calling AcitvateSecondObject switches on the second animator, which starts disabled.
		paper.AcitvateSecondObject();
		Assert.True(second.enabled);

		GameObject mesh = new GameObject("Mesh");
		mesh.SetActive(false);
		SkinnedMeshRenderer renderer = mesh.AddComponent<SkinnedMeshRenderer>();
		mesh.AddComponent<AddSortingLayerMesh>();
		mesh.SetActive(true);
		Engine.Step();
		// Activating the mesh object must set its renderer's sorting layer ID to 20.
		Assert.Equal(20, renderer.sortingLayerID);
	}
}
