/*
 * Drives the game's scripts through scripted frames and checks each job by what it leaves behind:
 * positions, velocities, animation names, enabled flags, health values and saved files. Each test
 * builds a scene with the SceneTest helpers and sets Input axes or buttons, or the clock. It then
 * either calls Run to advance whole frames or uses SendMessage to fire a collision, trigger or
 * mouse event directly. The base constructor clears every input set, so a test sees only the input
 * it sets itself. Many expected numbers come from the helpers' box sizes and positions, so
 * changing a helper's defaults shifts many asserts at once.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, through the scripts as the host joins them.
public class JobTests : SceneTest
{
	[Fact]
	public void J01_camera_moves_dampTime_of_the_way_looks_at_the_player_and_stays_above_yMin()
	{
		GameObject player = Box("Player", 10, 5);
		CameraFollow follow = new GameObject("Camera").AddComponent<CameraFollow>();
		follow.targetTransform = player.transform;
		follow.xTilt = 1;
		follow.dampTime = 0.5f;
		Run(1);
		Assert.Equal(new Vector3(5.5f, 4, -10), follow.transform.position);
		AssertNear((player.transform.position - follow.transform.position).normalized, follow.transform.rotation * Vector3.forward);
		// The player is dropped to y -50 with dampTime 1, which by the test's own rule reaches the
		// goal in one frame, so a y of exactly 2 can only come from the yMin clamp.
		follow.yMin = 2;
		follow.dampTime = 1;
		player.transform.position = new Vector3(0, -50, 0);
		Run(1);
		Assert.Equal(2, follow.transform.position.y);
	}

	[Fact]
	public void J02_player_moves_jumps_only_from_the_ground_and_shoots_the_way_it_last_moved()
	{
		// The ground box is 1 high and centred at y -0.5, so its top is at y 0. The 1-high player
		// box at y 0.5 rests with its bottom exactly on it, which is what makes onGround true
		// after one frame.
		Box("Ground", 0, -0.5f, 10);
		GameObject player = Player(0, 0.5f);
		Rigidbody body = player.GetComponent<Rigidbody>();
		CharactersController controller = player.AddComponent<CharactersController>();
		LaserGun gun = Gun(player);
		gun.cooldown = 0;
		Input.axes["Horizontal"] = 1;
		Input.down.Add("Jump");
		Run(1);
		Assert.True(controller.onGround);
		Assert.Equal(new Vector3(controller.movementSpeed, controller.jumpSpeed, 0), body.velocity);

		// Lifted to y 3, the player's bottom is at 2.5, clear of the ground top at 0. Velocity is
		// zeroed first, so a y velocity still 0 after the frame shows the Jump press was ignored.
		player.transform.position = new Vector3(0, 3, 0);
		body.velocity = new Vector3();
		Input.down.Add("Jump");
		Run(1);
		Assert.False(controller.onGround);
		Assert.Equal(0, body.velocity.y);

		Input.axes["Horizontal"] = -1;
		Input.held.Add("Fire1");
		Run(1);
		Assert.True(controller.shooting);
		// Moving left and then firing must put the laser's far end left of the gun point, so the
		// shot follows the last movement direction.
		Assert.True(GameObject.Find("Laser").GetComponent<LineRenderer>().positions[1].x < gun.gunPoint.position.x);
	}

	[Fact]
	public void J03_first_person_turns_pitches_within_range_moves_along_its_facing_and_jumps_when_grounded()
	{
		// The cursor starts unlocked, so the assert after the first frame shows that the
		// controller locks it.
		Screen.lockCursor = false;
		GameObject body = new GameObject("Body");
		CharacterController cc = body.AddComponent<CharacterController>();
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.parent = body.transform;
		FirstPersonController controller = body.AddComponent<FirstPersonController>();
		Input.axes["Mouse X"] = 45;
		// A Mouse Y of -100 pushes pitch far past its limit, so the camera's local rotation must
		// equal the clamped upDownRange pitch. The position asserts compare to 4 decimal places.
		Input.axes["Mouse Y"] = -100;
		Input.axes["Vertical"] = 1;
		Run(1);
		Assert.True(Screen.lockCursor);
		Assert.Equal(Quaternion.Euler(controller.upDownRange, 0, 0), camera.transform.localRotation);
		Assert.Equal(controller.movementSpeed * Time.deltaTime, body.transform.position.x, 4);
		Assert.Equal(0, body.transform.position.z, 4);

		// Clearing the axes stops turning and walking, so only vertical motion is left. The
		// CharacterController is not grounded yet, so this Jump must be ignored and the body must
		// move down.
		Input.axes.Clear();
		float y = body.transform.position.y;
		Input.down.Add("Jump");
		Run(1);
		Assert.True(body.transform.position.y < y);
		// Forcing isGrounded lets the next Jump lift the body by exactly one frame of jumpSpeed.
		cc.isGrounded = true;
		y = body.transform.position.y;
		Input.down.Add("Jump");
		Run(1);
		Assert.Equal(y + controller.jumpSpeed * Time.deltaTime, body.transform.position.y, 4);
		// Long on the ground, then off a ledge: the fall starts from rest, two gravity steps in.
		Run(100);
		cc.isGrounded = false;
		y = body.transform.position.y;
		Run(1);
		Assert.Equal(y + 2 * Physics.gravity.y * Time.deltaTime * Time.deltaTime, body.transform.position.y, 4);
	}

	[Fact]
	public void J04_creature_walks_along_x_playing_Run_and_turns_back_at_the_edge()
	{
		// The player is placed far off at x 100, so it plays no part. The 4-wide platform centred
		// at 0 has its edges at x -2 and 2.
		Player(100, 0.5f);
		Box("Platform", 0, -0.5f, 4);
		GameObject creature = Creature(0);
		PlatformMovement patrol = creature.GetComponent<PlatformMovement>();
		Run(1);
		Assert.Equal(patrol.movementSpeed, creature.transform.position.x, 4);
		Assert.Equal("Run", creature.GetComponent<Animation>().current.name);
		Assert.Equal(Quaternion.identity, creature.transform.rotation);
		// Thirty more frames carry the creature to the platform's edge. There it reverses
		// groundCheckDir and turns to face back, and the next frame steps it movementSpeed the
		// other way.
		Run(30);
		Assert.Equal(-1, patrol.groundCheckDir.x);
		AssertNear(Vector3.back, creature.transform.rotation * Vector3.forward);
		float x = creature.transform.position.x;
		Run(1);
		Assert.Equal(x - patrol.movementSpeed, creature.transform.position.x, 4);
	}

	[Fact]
	public void J05_creature_with_the_player_in_sight_faces_aims_charges_and_fires_out_of_sight_resets()
	{
		GameObject player = Player(3, 0.5f);
		Box("Platform", 0, -0.5f, 10);
		GameObject creature = Creature(0);
		// The creature starts facing back and its charge count is cut to 3. Two frames are enough
		// for it to turn round and draw the aim line from its centre to the player's centre while
		// staying Idle.
		creature.transform.rotation = Quaternion.LookRotation(Vector3.back);
		creature.GetComponent<CreatureAim>().maxChargeCount = 3;
		LaserGun gun = Gun(creature);
		gun.cooldown = 0;
		LineRenderer line = creature.GetComponent<LineRenderer>();
		Run(2);
		AssertNear(Vector3.forward, creature.transform.rotation * Vector3.forward);
		Assert.Equal("Idle", creature.GetComponent<Animation>().current.name);
		Assert.True(line.enabled);
		Assert.Equal(new[] { creature.transform.position, player.transform.position }, line.positions);

		// Moving the player to x 30 takes it out of sight and hides the line. After it returns,
		// two frames stay Idle and the third plays Shoot1, so the charge starts again rather than
		// carrying over.
		player.transform.position = new Vector3(30, 0.5f, 0);
		Run(1);
		Assert.False(line.enabled);
		player.transform.position = new Vector3(3, 0.5f, 0);
		Run(2);
		Assert.Equal("Idle", creature.GetComponent<Animation>().current.name);
		Run(1);
		Assert.Equal("Shoot1", creature.GetComponent<Animation>().current.name);
		// The player box spans x 2.5 to 3.5, so the laser stops on its near face at x 2.5.
		Assert.Equal(2.5f, GameObject.Find("Laser").GetComponent<LineRenderer>().positions[1].x, 4);
	}

	[Fact]
	public void J06_laser_gun_hit_draws_the_line_spawns_onHit_and_plays_the_clip_at_the_gun_point()
	{
		LaserGun gun = Gun(new GameObject("Owner"));
		// The gun sits at the owner's origin, and the 1-wide target at x 5 has its near face at x
		// 4.5. Both the line's end and the Hit instance must be at that point.
		Box("Target", 5, 0);
		// The clock is set directly because ShootAt is called without running any frames.
		Time.timeSinceLevelLoad = 1.6f;
		Assert.True(gun.ShootAt(new Vector3(5, 0, 0)));
		Assert.Equal(new[] { new Vector3(), new Vector3(4.5f, 0, 0) }, GameObject.Find("Laser").GetComponent<LineRenderer>().positions);
		Assert.Equal(new Vector3(4.5f, 0, 0), GameObject.Find("Hit").transform.position);
		// The one-shot sound object is found by name; it must sit at the gun point and hold
		// shotClip.
		GameObject sound = GameObject.Find("One shot audio");
		Assert.Equal(gun.gunPoint.position, sound.transform.position);
		Assert.Same(gun.shotClip, sound.GetComponent<AudioSource>().clip);
	}

	[Fact]
	public void J06_laser_is_hidden_its_first_frame_shown_after_and_destroyed_when_faded()
	{
		GameObject player = Player(0, 0.5f);
		player.AddComponent<CharactersController>();
		Gun(player).cooldown = 0;
		// With cooldown 0, holding Fire1 for one frame makes a Laser. Fire1 is released right
		// after, so Find keeps seeing that one instance.
		Input.held.Add("Fire1");
		Run(1);
		Input.held.Clear();
		LineRenderer line = GameObject.Find("Laser").GetComponent<LineRenderer>();
		Assert.False(line.enabled);
		// The laser stays disabled on its first frame, is visible two frames later, and is gone
		// one frame after that.
		Run(2);
		Assert.True(line.enabled);
		Assert.True(GameObject.Find("Laser"));
		Run(1);
		Assert.False(GameObject.Find("Laser"));
	}

	[Fact]
	public void J07_explosion_spawns_and_goes_after_01_s_the_explosion_after_05_s()
	{
		GameObject blast = Box("Blast", 2, 3);
		// Prefab takes the Explosion object out of the scene, so Find sees only an instance the
		// script spawns. The asserts pin the frame counts: the explosion appears by frame 5 at the
		// blast's position, the blast is gone by frame 7, and the explosion is still there at
		// frame 25 and gone by frame 27.
		blast.AddComponent<ExplosionScript>().explosionPrefab = Prefab(new GameObject("Explosion"));
		Run(5);
		Assert.Equal(blast.transform.position, GameObject.Find("Explosion").transform.position);
		Assert.True(GameObject.Find("Blast"));
		Run(2);
		Assert.False(GameObject.Find("Blast"));
		Run(18);
		Assert.True(GameObject.Find("Explosion"));
		Run(2);
		Assert.False(GameObject.Find("Explosion"));
	}

	[Fact]
	public void J08_damager_hurts_each_contact_once_and_every_damageable_of_an_entered_object()
	{
		Damager damager = new GameObject("Damager").AddComponent<Damager>();
		damager.damageToDo = 2;
		GameObject target = Box("Target", 0, 0);
		EntityStats stats = target.AddComponent<EntityStats>();
		target.AddComponent<Damageable>().hurtAudio = new AudioClip();
		ContactPoint contact = new ContactPoint { otherCollider = target.collider };
		// Both contacts name the same collider, yet damageToDo must land only once. That gives
		// initialHealth - 2 and exactly one hurt sound on the target.
		damager.gameObject.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact, contact } });
		Assert.Equal(stats.initialHealth - 2, stats.health);
		Assert.Single(Assert.Single(target.GetComponentsInChildren<AudioSource>()).oneShots);

		// A child with its own stats and Damageable is added. One trigger entry then hurts both:
		// the target reaches initialHealth - 4 in total and the child initialHealth - 2.
		GameObject child = new GameObject("Child");
		child.transform.parent = target.transform;
		EntityStats childStats = child.AddComponent<EntityStats>();
		child.AddComponent<Damageable>();
		damager.gameObject.SendMessage("OnTriggerEnter", target.collider);
		Assert.Equal(stats.initialHealth - 4, stats.health);
		Assert.Equal(childStats.initialHealth - 2, childStats.health);
	}

	[Fact]
	public void J09_instant_killer_sets_the_collided_objects_health_to_0()
	{
		GameObject target = new GameObject("Target");
		EntityStats stats = target.AddComponent<EntityStats>();
		target.AddComponent<Damageable>();
		// The Collision carries only the target object, with no collider.
		new GameObject("Killer").AddComponent<InstantKiller>().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = target });
		Assert.Equal(0, stats.health);
	}

	[Fact]
	public void J10_a_dead_creature_is_removed_and_counted_a_dead_player_ends_the_game()
	{
		GameObject player = Player(0, 0);
		HUD hud = Hud();
		// An untagged object with stats stands for the creature. Two frames after kill it is gone
		// and counted in the HUD.
		new GameObject("Creature").AddComponent<EntityStats>().kill();
		Run(2);
		Assert.False(GameObject.Find("Creature"));
		Assert.Equal(1, hud.kills);

		// Once the player dies, the score screen is enabled the next frame, the HUD's time stops
		// advancing, and the player object is kept.
		player.GetComponent<EntityStats>().kill();
		Run(1);
		Assert.True(Object.FindObjectOfType<ScoreGUI>().enabled);
		float time = hud.time;
		Run(2);
		Assert.Equal(time, hud.time);
		Assert.True(GameObject.Find("Player"));
	}

	[Fact]
	public void J11_death_pit_follows_the_player_and_kills_it_on_entering()
	{
		GameObject player = Player(7, 0);
		EntityStats stats = player.GetComponent<EntityStats>();
		Hud();
		DeathPitFaller pit = new GameObject("Pit").AddComponent<DeathPitFaller>();
		pit.target = player;
		Run(1);
		// After one frame the pit has taken the player's x of 7.
		Assert.Equal(7, pit.transform.position.x);
		// A rock entering leaves the player's health untouched. Only the player's own collider
		// kills it, and the score screen follows one frame later.
		pit.gameObject.SendMessage("OnTriggerEnter", Box("Rock", 7, 0).collider);
		Assert.Equal(stats.initialHealth, stats.health);
		pit.gameObject.SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal(0, stats.health);
		Run(1);
		Assert.True(Object.FindObjectOfType<ScoreGUI>().enabled);
	}

	[Fact]
	public void J12_falldown_plane_starts_below_the_player_and_follows_its_x()
	{
		GameObject player = Player(3, 1);
		FalldownPlane plane = new GameObject("Plane").AddComponent<FalldownPlane>();
		plane.xOffset = 2;
		plane.positionZ = 4;
		Run(1);
		// The plane takes the player's x plus xOffset, 3 + 2 = 5, with a y of -15 and a z of
		// positionZ 4. Moving the player to x 10 gives 12 while y and z stay put.
		Assert.Equal(new Vector3(5, -15, 4), plane.transform.position);
		player.transform.position = new Vector3(10, 1, 0);
		Run(1);
		Assert.Equal(new Vector3(12, -15, 4), plane.transform.position);
	}

	[Fact]
	public void J13_spikes_go_out_near_the_player_and_in_again_dropping_requests_while_a_clip_plays()
	{
		GameObject player = Player(20, 0);
		Animation animation = new GameObject("Spikes").AddComponent<Animation>();
		// Both clips get a length of 0.5, so the time the spikes spend waiting on a playing clip
		// is known.
		animation["GoInside"].length = animation["GoOutside"].length = 0.5f;
		FollowingSpikes spikes = animation.gameObject.AddComponent<FollowingSpikes>();
		Run(1);
		Assert.True(spikes.inside);
		Assert.Equal("GoInside", animation.current.name);
		player.transform.position = new Vector3(1, 0, 0);
		// One frame after the player comes near, the spikes are still inside: the GoInside clip
		// from the first frame is still playing, and the request to go out is dropped. Twenty-five
		// frames later they are out.
		Run(1);
		Assert.True(spikes.inside);
		Run(25);
		Assert.False(spikes.inside);
		Assert.Equal("GoOutside", animation.current.name);
		player.transform.position = new Vector3(20, 0, 0);
		// Moving the player away again brings them back in within 30 frames.
		Run(30);
		Assert.True(spikes.inside);
		Assert.Equal("GoInside", animation.current.name);
	}

	[Fact]
	public void J14_fade_objects_fade_out_with_no_mode_and_in_when_the_mode_and_height_match()
	{
		Box("Ground", 0, -0.5f, 10);
		GameObject player = Player(0, 0.5f);
		player.AddComponent<CharactersController>();
		FadeController controller = player.AddComponent<FadeController>();
		controller.minimumFade = 0.2f;
		GameObject wall = new GameObject("Wall");
		// The wall at (5, 0.5) is a Ground-type fade object, and its material alpha is read
		// directly.
		wall.transform.position = new Vector3(5, 0.5f, 0);
		Material material = wall.AddComponent<Renderer>().material;
		wall.AddComponent<Fade>().myType = VisibleTypes.Ground;
		// Standing still for 30 frames leaves no mode, so the wall fades down to minimumFade 0.2.
		// Walking right on the ground for 10 frames sets Ground mode and brings alpha back to 1.
		Run(30);
		Assert.Equal(VisibleTypes.None, controller.visibleTypes);
		Assert.Equal(0.2f, material.color.a);
		Input.axes["Horizontal"] = 1;
		Run(10);
		Assert.Equal(VisibleTypes.Ground, controller.visibleTypes);
		Assert.Equal(1, material.color.a);
		// Falling at a negative height, Lower leaves the wall above the player faded out.
		Input.axes.Clear();
		player.transform.position = new Vector3(0, -5, 0);
		player.GetComponent<Rigidbody>().velocity = new Vector3(0, -1, 0);
		Run(30);
		Assert.Equal(VisibleTypes.Lower, controller.visibleTypes);
		Assert.Equal(0.2f, material.color.a);
	}

	[Fact]
	public void J15_five_looping_tracks_follow_the_mode_within_their_limits_with_debug_sliders()
	{
		GameObject player = Player(0, 0.5f);
		player.AddComponent<CharactersController>();
		player.AddComponent<FadeController>();
		FadeMusic music = new GameObject("Music").AddComponent<FadeMusic>();
		music.debug = true;
		Run(30);
		AudioSource[] sources = music.GetComponentsInChildren<AudioSource>();
		Assert.Equal(5, sources.Length);
		Assert.All(sources, source => Assert.True(source.isPlaying && source.loop));
		// With the player standing still, the first four tracks rest at minimumFade. The fifth
		// must equal maximumFade plus fadeInAmount minus fadeOutAmount, to 4 decimals.
		Assert.All(sources.Take(4), source => Assert.Equal(music.minimumFade, source.volume));
		Assert.Equal(music.maximumFade + music.fadeInAmount - music.fadeOutAmount, sources[4].volume, 4);
		// With debug on, the sliders draw labels through GUI, and one of them is checked as text.
		Assert.Contains("Fade none: 0.84", GUI.labels);
	}

	[Fact]
	public void J16_hud_scores_distance_time_and_kills_draws_health_and_freezes_on_stopTime()
	{
		GameObject player = Player(0, 0);
		HUD hud = Hud();
		hud.healthBarSize = 10;
		// The player is moved to (3, 4), 5 from the origin, and takes 4 damage before 50 frames
		// run. The two health boxes are 100 and 60 wide, and their 40 difference is the 4 damage
		// times healthBarSize 10.
		player.transform.position = new Vector3(3, 4, 0);
		player.GetComponent<EntityStats>().applyDamage(4);
		Run(50);
		Assert.Equal(2, hud.getScore());
		Assert.Equal(new[] { 100f, 60f }, GUI.boxes.Select(box => box.width));
		// Raising kills to 3 lifts the score from 2 to 4 after one frame. After stopTime, a far
		// move and five frames leave it at 4.
		hud.kills = 3;
		Run(1);
		Assert.Equal(4, hud.getScore());
		hud.stopTime();
		player.transform.position = new Vector3(300, 400, 0);
		Run(5);
		Assert.Equal(4, hud.getScore());
	}

	[Fact]
	public void J17_score_entry_saves_name_score_and_feeling_then_loads_level_0()
	{
		// ScoreFile moves the working directory to a fresh temp folder holding an empty schema, so
		// the save is read back from this test's own file.
		ScoreFile("<schema>\n</schema>\n");
		GameObject player = Player(0, 0);
		Hud();
		Object.FindObjectOfType<ScoreGUI>().enabled = true;
		player.transform.position = new Vector3(50, 0, 0);
		// Each click is an offset from a corner at a 2.5th of the screen size: the name field
		// first, then the feeling field 40 lower. The third click saves and loads level 0.
		float left = Screen.width / 2.5f, top = Screen.height / 2.5f;
		Click(left + 130, top + 10);
		Input.inputString = "Ada";
		Run(1);
		Click(left + 130, top + 50);
		Input.inputString = "calm";
		Run(1);
		Click(left + 10, top + 90);
		Assert.Equal(0, Application.loadedLevel);
		// A player at x 50 is saved with a score of 2.
		Assert.Contains("<score id=\"0\" name=\"Ada\" score=\"2\" feeling=\"calm\" />", File.ReadAllText("Assets/score.xml"));
	}

	[Fact]
	public void J18_scores_are_read_back_in_order_and_a_malformed_file_raises_its_line()
	{
		ScoreFile("<schema>\n</schema>\n");
		XMLParser parser = new XMLParser();
		parser.SaveScore("glad", "Ada", 12);
		parser.SaveScore("sad", "Bob", 7);
		// Two saves get ids 0 and 1 in the order they are saved, and LoadScore returns them in
		// that order.
		Assert.Equal(new[] { "0 Ada 12 glad", "1 Bob 7 sad" }, parser.LoadScore().Select(s => s.id + " " + s.name + " " + s.score + " " + s.feeling));
		File.WriteAllText("Assets/score.xml", "<schema>\n<score id=\"0\">\n</schema>\n");
		Assert.Equal(3, Assert.Throws<XMLParseException>(() => parser.LoadScore()).getLineNr());
	}

	[Fact]
	public void J19_back_button_hides_tints_on_hover_and_on_click_shows_the_menu()
	{
		// The four menu buttons start hidden and Credits starts shown, the state that a click on
		// the back button reverses.
		string[] menu = { "ExitButton", "StartButton", "CreditButton", "HighScoreButton" };
		foreach (string name in menu)
			new GameObject(name).AddComponent<GUITexture>().enabled = false;
		new GameObject("Credits").AddComponent<GUITexture>();
		GameObject back = new GameObject("Back");
		GUITexture texture = back.AddComponent<GUITexture>();
		texture.color = Color.white;
		back.AddComponent<BackButton1>().change = Color.black;
		// The back button's texture is already disabled right after AddComponent, before any frame
		// runs.
		Assert.False(texture.enabled);
		back.SendMessage("OnMouseOver", null);
		Assert.Equal(Color.black, texture.color);
		back.SendMessage("OnMouseExit", null);
		Assert.Equal(Color.white, texture.color);
		// With the mouse button down, the next hover counts as a click: all four menu textures are
		// enabled, and both the back button and Credits are hidden.
		Input.mouseButtonDown = true;
		back.SendMessage("OnMouseOver", null);
		Assert.All(menu, name => Assert.True(GameObject.Find(name).guiTexture.enabled));
		Assert.False(texture.enabled);
		Assert.False(GameObject.Find("Credits").guiTexture.enabled);
	}

	[Fact]
	public void J20_escape_loads_level_0()
	{
		new GameObject("Pause").AddComponent<Pause>();
		Run(1);
		// The level 1 loaded by the base constructor still holds after a frame without input.
		Assert.Equal(1, Application.loadedLevel);
		Input.held.Add("escape");
		Run(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	// The rules and branches the jobs rest on.

	[Fact]
	public void Creature_turns_back_without_moving_where_a_wall_is_closer_than_minGroundDist()
	{
		Player(100, 0.5f);
		Box("Platform", 0, -0.5f, 10);
		// The wall box at x 0.9 spans x 0.4 to 1.4 at the creature's height, so the creature turns
		// back in one frame and its x stays 0.
		Box("Wall", 0.9f, 0.8f);
		GameObject creature = Creature(0);
		Run(1);
		Assert.Equal(-1, creature.GetComponent<PlatformMovement>().groundCheckDir.x);
		AssertNear(Vector3.back, creature.transform.rotation * Vector3.forward);
		Assert.Equal(0, creature.transform.position.x);
	}

	[Fact]
	public void Laser_gun_cooldown_is_strict_and_a_miss_draws_to_the_far_point()
	{
		LaserGun gun = Gun(new GameObject("Owner"));
		Vector3 point = new Vector3(0, 5, 0);
		// With the clock set exactly to cooldown the first shot is refused, so a shot needs
		// strictly more than cooldown since the last one. At 0.1 later it fires.
		Time.timeSinceLevelLoad = gun.cooldown;
		Assert.False(gun.ShootAt(point));
		Time.timeSinceLevelLoad += 0.1f;
		Assert.True(gun.ShootAt(point));
		// Nothing lies above the gun, so the line runs along +y to range and no Hit is spawned.
		Assert.Equal(new Vector3(0, gun.range, 0), GameObject.Find("Laser").GetComponent<LineRenderer>().positions[1]);
		Assert.False(GameObject.Find("Hit"));
		// Adding exactly cooldown after that shot gets it refused again.
		Time.timeSinceLevelLoad += gun.cooldown;
		Assert.False(gun.ShootAt(point));
	}

	[Fact]
	public void Fade_mode_is_held_fadeInterval_then_shooting_beats_rising_which_beats_ground()
	{
		Box("Ground", 0, -0.5f, 10);
		GameObject player = Player(0, 0.5f);
		CharactersController character = player.AddComponent<CharactersController>();
		FadeController controller = player.AddComponent<FadeController>();
		Input.axes["Horizontal"] = 1;
		Run(11);
		Assert.Equal(VisibleTypes.Ground, controller.visibleTypes);
		// After eleven frames of walking on the ground the mode is Ground. A small upward velocity
		// does not switch it on the next frame, so the mode is held for a while.
		player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0.2f, 0);
		Run(1);
		Assert.Equal(VisibleTypes.Ground, controller.visibleTypes);
		Run(11);
		Assert.True(character.onGround);
		// Eleven frames later the mode is Upper while the player is still on the ground, and
		// holding Fire1 switches it to Enemy within one frame.
		Assert.Equal(VisibleTypes.Upper, controller.visibleTypes);
		Input.held.Add("Fire1");
		Run(1);
		Assert.Equal(VisibleTypes.Enemy, controller.visibleTypes);
	}
}
