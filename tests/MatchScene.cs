using System.Collections.Generic;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match scene as the engine would hold it: the game logic object (StartScript, ShootScript,
/// MouseSwipe, ...), the ball, the shooter, the spawn area, the results board and the multiplayer
/// object (Matchmaker, MultiPlayer_Opponent, MultiPlayer_Start). The chosen card is owned first, as
/// the card screens leave it.
/// </summary>
public class MatchScene : SceneTest
{
	protected GameObject Logic, Ball;
	protected Collider Goal;
	protected StartScript State;
	protected ShootScript Shoot;
	protected MouseSwipe Swipe;
	protected PlayerScript Shooter;
	protected RandomSpawnPosition Spawn;
	protected MultiPlayer_winBoard Board;
	protected Matchmaker Matchmaker;
	protected MultiPlayer_Opponent Opponent;
	protected MultiPlayer_Start MultiStart;

	protected static T Add<T>(GameObject go) where T : Component
	{
		// Components added to an inactive object are not woken by AddComponent, so fields
		// BuildMatch reads without assigning, such as Spawn.PlayerGO or Swipe.AimingRect, are
		// expected to exist once this returns.
		T component = (T)go.AddComponent(typeof(T));
		Fill(component);
		return component;
	}

	protected static void OwnCard(string card)
	{
		ObscuredPrefs.SetString("CurrentPlayer", card);
		// The level check goes on a new active object, so AddComponent wakes it at once; the
		// card's prefab is loaded by its name under PlayerPrefabs and raised to level 1.
		CardLevelCheck levels = new GameObject("Levels").AddComponent<CardLevelCheck>();
		levels.Upgrade_Just_CardInt((GameObject)Resources.Load("PlayerPrefabs/" + card), 1);
	}

	protected void BuildMatch(string card = "Dana")
	{
		OwnCard(card);
		Logic = new GameObject("MainScripts");
		// Logic stays inactive until the end, so no script on it wakes while references are still
		// missing.
		Logic.SetActive(false);
		Ball = new GameObject("Ball");
		// Ball is still active and unparented here, so these components wake as they are added,
		// before the goal and logic links below are set.
		Ball.AddComponent<Rigidbody>();
		Ball.AddComponent<TrailRenderer>();
		Ball.AddComponent<projectileTargeter>();
		HitScript hit = Ball.AddComponent<HitScript>();
		hit.GameLogicGO = Logic;
		hit.GoalGO = new GameObject("Goal");
		Goal = hit.GoalGO.AddComponent<Collider>();

		GameObject spawnGO = new GameObject("Spawn");
		spawnGO.SetActive(false);
		Spawn = Add<RandomSpawnPosition>(spawnGO);
		Spawn.BallGO = Ball;
		// Parenting under the inactive spawn object makes the ball inactive in the hierarchy until
		// the groups are switched on at the end.
		Ball.transform.parent = spawnGO.transform;
		Spawn.PlayerGO.transform.parent = spawnGO.transform;
		// The spawn area sits 20 units along z, scaled 10 by 1 by 6; the shooter's look target is
		// at the origin.
		Spawn.Area.transform.position = new Vector3(0, 0, 20);
		Spawn.Area.transform.localScale = new Vector3(10, 1, 6);
		Add<LookAtScript>(Spawn.PlayerGO).LookAtGO.transform.position = new Vector3(0, 0, 0);

		GameObject shooterGO = new GameObject("Shooter");
		shooterGO.SetActive(false);
		shooterGO.AddComponent<AudioSource>();
		Shooter = Add<PlayerScript>(shooterGO);
		Shooter.ShootScript = Logic;

		Board = WinBoard();

		State = Add<StartScript>(Logic);
		State.WinBoardGO = Board.gameObject;
		State.ArrowsInt = 3;
		Shoot = Add<ShootScript>(Logic);
		Shoot.BallGO = Ball;
		Shoot.playerScript = Shooter;
		Shoot.randomSpawnScript = Spawn;
		Shoot.ShootSpeedF = 20;
		Shoot.ShotTimeF = 2;
		Shoot.TrailTimeF = 0.5f;
		Swipe = Add<MouseSwipe>(Logic);
		Swipe.Ball = Ball;
		Swipe.AimingRect.rectTransform.position = new Vector3(540, 400, 0);
		Swipe.AimingRect.rectTransform.sizeDelta = new Vector2(800, 600);
		StartMultiPlayerGame first = Add<StartMultiPlayerGame>(Logic);
		first.AnimatorGO.AddComponent<Animator>();
		first.StartStateString = "MatchStart";
		first.randomSpawnScript = Spawn;
		Add<MultiplayerAI>(Logic).HitChanceF = 1;
		GoalKeeperLevelUp keeper = Add<GoalKeeperLevelUp>(Logic);
		keeper.GoalKeeperGO.AddComponent<Animator>();
		// Three keeper speeds, one per level index from 0 to 2.
		keeper.SpeedByLevel.AddRange(new[] { 1f, 1.25f, 1.5f });
		Spawn.startscript = State;

		GameObject multi = new GameObject("MultiPlayer");
		multi.SetActive(false);
		multi.AddComponent<AudioSource>();
		Add<PlaySingleSound>(multi);
		Add<ShowGameObject>(multi).ShowGO.SetActive(false);
		Opponent = Add<MultiPlayer_Opponent>(multi);
		Opponent.AllAvaibleChars.Add(new GameObject("Player2"));
		Opponent.AllAvaibleChars[0].SetActive(false);
		Opponent.MultiPlayer_WinBoard_GO = Board.gameObject;
		Opponent.DefenderGO.AddComponent<DefendersScript>();
		// Three arrows for the second player, as many as ArrowsInt gives the first.
		Opponent.Player2_Arrows = Objects(3, "Arrow");
		Opponent.Add_Score_text_player2.gameObject.AddComponent<Animator>();
		Matchmaker = Add<Matchmaker>(multi);
		Matchmaker.GameLogicGO = Logic;
		Matchmaker.startScript = State;
		Matchmaker.shoot_s = Shoot;
		Matchmaker.startMultiplayerGameScript = first;
		Matchmaker.multiplayerSoundScript.gameObject.AddComponent<AudioSource>();
		Matchmaker.multiplayerSoundScript.gameObject.SetActive(true);
		foreach (GameObject animated in new[] { Matchmaker.MyCardGO, Matchmaker.OpponendCardGO, Matchmaker.GlobusGO }) animated.AddComponent<Animator>();
		Matchmaker.OpponendCardGO.AddComponent<Image>();
		Matchmaker.OpponendCardGO.AddComponent<AudioSource>();
		Add<PlaySingleSound>(Matchmaker.OpponendCardGO);
		Add<ShowGameObject>(Matchmaker.OfflineStart).ShowGO.SetActive(false);
		Matchmaker.ShowDiscoonectBorderGO.SetActive(false);
		MultiStart = Add<MultiPlayer_Start>(multi);
		MultiStart.WinboardGO = Board.gameObject;
		MultiStart.MainScriptsGO = Logic;
		MultiStart.NotEnoughGOldGO.SetActive(false);
		Board.MultiPlayerGO = multi;
		Logic.GetComponent<MultiplayerAI>().opponentScript = Opponent;

		// Groups wake in this order (spawn, shooter, logic, multiplayer), and one Step then runs
		// the first frame on the finished scene.
		foreach (GameObject go in new[] { spawnGO, shooterGO, Logic, multi }) go.SetActive(true);
		Engine.Step();
	}

	/// <summary>A kick, as MouseSwipe and the kick's animation event make it, whose ball touches the
	/// given trigger; the shot then ends.</summary>
	protected void Kick(Collider contact)
	{
		// Shoot and the kick's animation event are called directly, then the trigger reaches the
		// ball's scripts by message; running ShotTimeF plus 0.1, 2.1 seconds here, lets the shot's
		// time run out.
		Shoot.Shoot();
		Shooter.ShootBallAnimation();
		Ball.SendMessage("OnTriggerEnter", contact);
		Engine.Run(Shoot.ShotTimeF + 0.1f);
	}

	/// <summary>A results board with its sound, its ad object and its pack order.</summary>
	protected static MultiPlayer_winBoard WinBoard()
	{
		MultiPlayer_winBoard board = Add<MultiPlayer_winBoard>(new GameObject("WinBoard"));
		board.gameObject.AddComponent<AudioSource>();
		board.CommercialGO.AddComponent<IngameCommercials>();
		board.PackListInt.AddRange(new[] { 0, 1, 2, 3 });
		return board;
	}

	protected static string Message(params object[] fields)
	{
		// Every field is followed by a slash, so Message("Shot", 3) gives "Shot/3/" and no fields
		// give "/".
		return string.Join("/", fields) + "/";
	}

	/// <summary>The other participant of the room, as the host brings it.</summary>
	protected class RemoteListener : RealTimeMultiplayerListener
	{
		/// <summary>
		/// Messages holds each received payload decoded as UTF-8 in arrival order; Disconnected
		/// collects every reported id, duplicates included.
		/// </summary>
		public readonly List<string> Messages = new List<string>();
		public readonly List<string> Disconnected = new List<string>();
		public bool Connected;
		public void OnRoomSetupProgress(float percent) { }
		/// <summary>
		/// Connected follows the last room result and drops on leaving the room.
		/// </summary>
		public void OnRoomConnected(bool success) { Connected = success; }
		public void OnLeftRoom() { Connected = false; }
		public void OnParticipantLeft(Participant participant) { }
		public void OnPeersConnected(string[] participantIds) { }
		public void OnPeersDisconnected(string[] participantIds) { Disconnected.AddRange(participantIds); }
		public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data) { Messages.Add(Encoding.UTF8.GetString(data)); }
	}
}
