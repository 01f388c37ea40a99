using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that xunit runs these one at a time: the engine stand-in keeps its state in statics.
public class GameTests {
	/// <summary>
	/// Returns the new Player, or null in scenes without one.
	/// </summary>
	static GameObject Load(int level) {
		Program.Register();
		Application.LoadLevel(level);
		Engine.EndFrame();
		return GameObject.Find("Player");
	}

	static void Run(int frames, params KeyCode[] keys) {
		for (int i = 0; i < frames; i++) Engine.Frame(keys);
	}

	static GameObject Find(string name) => GameObject.Find(name);

	static void Move(GameObject o, float x, float y) => o.transform.position = new Vector3(x, y);

	static string Health => Find("Vida").GetComponent<Text>().text;

	static Animator Anim(string name) => Find(name).GetComponent<Animator>();

	static bool Ignored(GameObject a, GameObject b) => Physics2D.GetIgnoreCollision(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());

	[Fact]
	public void StartGameFadesAndLoadsPhaseOne() {
		Load(0);
		Find("Fade").SendMessage("StartGame");
		Assert.Equal("fade", Anim("Fade").state);
		// StartGame alone only starts the fade; the anima message queues the load and the next
		// EndFrame applies it.
		Engine.EndFrame();
		Assert.Equal(0, Application.loadedLevel);
		Find("Fade").SendMessage("anima");
		Engine.EndFrame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ArrowsWalkAndTurnThePlayer() {
		var player = Load(1);
		Run(1, KeyCode.RightArrow);
		Assert.True(Anim("Player").GetBool("walking"));
		float x = player.transform.position.x;
		Run(5, KeyCode.RightArrow);
		// Walking covers one unit per frame, and facing right turns the player to y 180.
		Assert.Equal(x + 5, player.transform.position.x, 3);
		Assert.Equal(180, player.transform.rotation.eulerAngles.y);
		Run(1, KeyCode.LeftArrow);
		x = player.transform.position.x;
		Run(5, KeyCode.LeftArrow);
		Assert.Equal(x - 5, player.transform.position.x, 3);
		Assert.Equal(0, player.transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void SpaceJumpsOnlyFromTheGround() {
		var player = Load(1);
		var body = player.GetComponent<Rigidbody2D>();
		Run(1, KeyCode.Space);
		// Gravity at scale 5 takes 9.81 × 5 × 0.02 ≈ 0.98 off the upward speed each frame.
		Run(5);
		float speed = body.velocity.y;
		Assert.True(player.transform.position.y > 1 && speed > 0);
		Run(1, KeyCode.Space);
		// Space in the air adds nothing, so the speed keeps dropping; 60 frames later the player
		// rests on the ground again.
		Assert.True(body.velocity.y < speed);
		Run(60);
		Assert.Equal(1, player.transform.position.y, 3);
		Run(1, KeyCode.Space);
		Run(1);
		Assert.True(player.transform.position.y > 1);
	}

	[Fact]
	public void EnemyTakesOneAndGanhaVidaAddsOneUpToFive() {
		var player = Load(1);
		Move(Find("Enemy"), 0, 0.5f);
		Run(1);
		// One touch costs a life, 3 to 2; three more ganhaVida calls from 3 stop at 5.
		Assert.Equal(": 2", Health);
		player.SendMessage("ganhaVida");
		Assert.Equal(": 3", Health);
		for (int i = 0; i < 3; i++) player.SendMessage("ganhaVida");
		Assert.Equal(": 5", Health);
	}

	[Fact]
	public void DeathStopsThePlayerAndRestartReloadsThePhase() {
		var player = Load(2);
		Run(1);
		player.GetComponent<Player>().perdeVida(10);
		Assert.Equal(": 0", Health);
		Assert.Equal("morte", Anim("Player").state);
		Assert.NotNull(Find("Restart"));
		float x = player.transform.position.x;
		// The dead player ignores the arrow keys.
		Run(5, KeyCode.RightArrow);
		Assert.Equal(x, player.transform.position.x);
		player.SendMessage("restartGame");
		Assert.Null(Find("Restart"));
		Engine.EndFrame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(player, Find("Player"));
		Load(5);
		// The lost scene's Restart goes back to phase 2, the last phase loaded.
		Find("Restart").SendMessage("restartGame");
		Engine.EndFrame();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void UpAndDownTurnBowAndArmWithinTheirLimits() {
		Load(1);
		Run(40, KeyCode.UpArrow);
		Assert.Equal(30, Find("Bow").transform.localEulerAngles.z);
		Assert.Equal(40, Find("braço").transform.localEulerAngles.z);
		Run(70, KeyCode.DownArrow);
		Assert.Equal(-30, Find("Bow").transform.localEulerAngles.z);
		Assert.Equal(-40, Find("braço").transform.localEulerAngles.z);
	}

	[Fact]
	public void ZShootsFromTheBowOncePerFiftyFrames() {
		Load(1);
		var bow = Find("Bow");
		var shoot = bow.GetComponent<shoot>();
		Run(10, KeyCode.UpArrow);
		Run(1, KeyCode.Z);
		var arrow = Find("arrow(Clone)");
		Assert.Equal(bow.transform.position, arrow.transform.position);
		Assert.Equal(bow.transform.rotation.eulerAngles, arrow.transform.rotation.eulerAngles);
		Assert.False(shoot.fakeArrow.activeSelf);
		Assert.Equal(1, shoot.arrowQtd);
		// A Z pressed 41 frames after a shot does nothing; after 51 frames the bow shows its arrow
		// again and shoots.
		Run(40);
		Run(1, KeyCode.Z);
		Assert.Equal(1, shoot.arrowQtd);
		Run(10);
		Assert.True(shoot.fakeArrow.activeSelf);
		Run(1, KeyCode.Z);
		Assert.Equal(2, shoot.arrowQtd);
	}

	[Fact]
	public void ArrowFliesLeftOfItsRotationAndSticksInTheWall() {
		Load(1);
		Run(1, KeyCode.RightArrow);
		Run(1, KeyCode.Z);
		var arrow = Find("arrow(Clone)");
		var start = arrow.transform.position;
		Run(5);
		// Turned to y 180, the arrow moves 0.12 per frame along x, 0.6 in five frames, and keeps
		// its height; it passes a boat unharmed.
		Assert.Equal(start.x + 0.6f, arrow.transform.position.x, 3);
		Assert.Equal(start.y, arrow.transform.position.y, 3);
		Move(Find("Navio1"), arrow.transform.position.x, arrow.transform.position.y);
		Run(1);
		Assert.NotNull(Find("arrow(Clone)"));
		// The arrow then spans x 5.15 to 5.65 and the wall 5.5 to 6.5, so they meet.
		Move(arrow, 5.4f, 1.5f);
		Run(1);
		Assert.Null(Find("arrow(Clone)"));
		var stuck = Find("fakeArrow(Clone)").transform.rotation.eulerAngles;
		Assert.Equal((180, 0), (stuck.y, stuck.z));
	}

	[Fact]
	public void StuckArrowLetsThePlayerThroughOnlyWhileInsideItsTrigger() {
		var player = Load(1);
		Run(1, KeyCode.Z);
		Move(Find("arrow(Clone)"), 5.4f, 1.5f);
		Run(1);
		var stuck = Find("fakeArrow(Clone)");
		Move(player, 6.5f, 1.5f);
		Run(1);
		Assert.True(Ignored(stuck, player));
		Move(player, 0, 1);
		Run(1);
		Assert.False(Ignored(stuck, player));
		Move(player, 5.4f, 3);
		Run(20);
		// 2.65 is half the player's height, 1, above 1.65, which is the top of the stuck arrow's
		// solid 0.3-high box at the arrow's y of 1.5.
		Assert.Equal(2.65f, player.transform.position.y, 3);
	}

	[Fact]
	public void ArrowNailsTheRopeBox() {
		Load(1);
		Run(1, KeyCode.Z);
		Move(Find("arrow(Clone)"), 10, 3.5f);
		Run(1);
		Assert.Null(Find("caixaCorda"));
		Assert.Equal(new Vector3(10, 3.5f), Find("caixa(Clone)").transform.position);
	}

	[Fact]
	public void EnemyPatrolsThereAndBackAndAnArrowKillsIt() {
		Load(1);
		var enemy = Find("Enemy");
		Run(50);
		// At 1/15 unit per frame, the enemy goes 3.33 to the right in 50 frames and comes back in
		// the next 50.
		Assert.Equal(14 + 50 / 15f, enemy.transform.position.x, 3);
		Assert.True(Anim("Enemy").GetBool("direita"));
		Run(50);
		Assert.Equal(14, enemy.transform.position.x, 3);
		Assert.True(Anim("Enemy").GetBool("esquerda"));
		Run(1, KeyCode.Z);
		Move(Find("arrow(Clone)"), 14, 0.5f);
		Run(1);
		Assert.Null(Find("Enemy"));
		Assert.Null(Find("arrow(Clone)"));
	}

	[Fact]
	public void SpikeHurtsEighteenFramesAfterTheTouchAndGoesOnTheGround() {
		var player = Load(1);
		Run(1);
		Move(player, 20, 2);
		Run(1);
		Assert.Equal("espinho", Anim("Espinho").state);
		// Health holds at 3 through the touch frame and 16 more, and drops to 0 on the 18th.
		Run(16);
		Assert.Equal(": 3", Health);
		Run(1);
		Assert.Equal(": 0", Health);
		// At y 0.2 the spike's 1 by 1 box reaches down to −0.3, into the ground, so the spike
		// disappears.
		Move(Find("Espinho"), 20, 0.2f);
		Run(1);
		Assert.Null(Find("Espinho"));
	}

	[Fact]
	public void BoatsSailThroughWhatTheyTouchAndTwoAtTheGoalLose() {
		var player = Load(1);
		var boat = Find("Navio1");
		Run(1);
		float x = boat.transform.position.x;
		Run(1);
		// Boats sail 0.4 per frame and ignore collisions with the enemy they touch, but not with
		// the player; two boats at the goal load level 5.
		Assert.Equal(x + 0.4f, boat.transform.position.x, 3);
		Move(boat, 14, 0.5f);
		Run(1);
		Assert.True(Ignored(boat, Find("Enemy")));
		Move(boat, 0, 0.5f);
		Run(1);
		Assert.False(Ignored(boat, player));
		Move(boat, 38, 2);
		Move(Find("Navio2"), 38, 2);
		Run(1);
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void GoalLeadsToTheNextPhaseAndFromTheFourthToTheWin() {
		Load(1);
		Run(45, KeyCode.RightArrow);
		Assert.Equal(2, Application.loadedLevel);
		Move(Load(4), 38, 1);
		Run(1);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void BoatAtTheEndBoatShowsRestartAndText() {
		Load(1);
		Move(Find("Navio1"), 34, 0.5f);
		Run(1);
		Assert.NotNull(Find("Restart"));
		Assert.NotNull(Find("EndText"));
	}

	[Fact]
	public void CameraFollowsThePlayer() {
		var player = Load(1);
		Run(10, KeyCode.RightArrow);
		var p = player.transform.position;
		Assert.Equal(new Vector3(p.x + 4, p.y + 2, -10), Find("Camera").transform.position);
	}

	[Fact]
	public void OneGMAndMusicaLiveAcrossLoadsAndGMHoldsThePhase() {
		Load(0);
		Load(3);
		Run(1);
		Assert.Equal(3, GM.Instance.scene);
		Assert.Single(Engine.objects, o => o.name == "GM");
		Assert.Single(Engine.objects, o => o.name == "musica");
	}
}
