/*
 * xUnit tests that build small scenes in code, wire the game's animal and horse scripts together
 * by hand, advance simulated time with Host.Run and Host.Frame, and then check positions, playing
 * animations, static flags, Play.Log entries and Host.Gui. Each test starts from Play.Level or
 * Play.Fresh and creates its objects with Scenes.Obj; three of the four tests pass their scripts
 * to Scenes.Fill only after the hand-set fields are in place. Static fields such as
 * FireButton.Playerhealth, FireButton.stagExcited and GameController.missionComplete keep their
 * values from one test to the next, so the tests set them before relying on them. Successive
 * Host.Run calls add up, so each assertion holds at the total time elapsed so far.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimalAndHorseTests
{
    [Fact]
    public void AWolfWithinFifteenUnitsClosesInBitesAndFailsTheLevel()
    {
        Play.Level(1);
        Transform player = GameObject.Find("Third Person Control").transform;
        // The wolf starts 10 units behind the player along z, which is inside the 15-unit range,
        // so within the first half second it must switch from patrolling to chasing.
        var wolf = Scenes.Obj("Wolf", null, player.position + new Vector3(0, 0, -10), typeof(Animation), typeof(AudioSource), typeof(PatrolBehaviornew), typeof(PatrolToplayer), typeof(wolfAI));
        Scenes.Obj("blood", wolf, new Vector3(0, 0.5f, 0.8f));
        var ai = wolf.GetComponent<wolfAI>();
        ai.patrol = wolf.GetComponent<PatrolBehaviornew>();
        // A single patrol point 3 units to the wolf's side gives the patrol a target for as long
        // as the wolf stays in patrol mode.
        ai.patrol.patrolPoints = new[] { Scenes.Obj("WolfPoint", null, wolf.transform.position + new Vector3(3, 0, 0)).transform };
        ai.patrolnew = wolf.GetComponent<PatrolToplayer>();
        // It patrols, its chase off, until wolfAI sees the player within 15 units.
        ai.patrolnew.enabled = false;
        ai.bloodprefab = Scenes.Prefab(Scenes.Obj("WolfBlood", null, Vector3.zero));
        wolf.GetComponents<MonoBehaviour>().ToList().ForEach(Scenes.Fill);

        // At 0.5 s the wolf is chasing, its patrol is off, the attack sound has been logged
        // exactly once, and the gap has closed from 10 to somewhere between 5 and 9 units.
        Host.Run(0.5f);
        Assert.True(ai.patrolnew.enabled);
        Assert.False(ai.patrol.enabled);
        Assert.Single(Play.Log, l => l == "sound: wolfattack");
        Assert.InRange(Vector3.Distance(wolf.transform.position, player.position), 5, 9);

        // By 2 s in total the wolf is biting within 1.5 units and the archer is dying, but the
        // level has not yet been marked failed.
        Host.Run(1.5f);
        Assert.True(Vector3.Distance(wolf.transform.position, player.position) < 1.5f);
        Assert.True(wolf.GetComponent<Animation>().IsPlaying("standBite"));
        Assert.True(GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("dieAnim"));
        Assert.False(GameController.levelFailed);

        // Only by 4 s in total is the level failed: time is stopped and the level-failed texture
        // is drawn.
        Host.Run(2);
        Assert.True(GameController.levelFailed);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(Host.Gui, i => i.Texture == "textlevelfailed");
    }

    [Fact]
    public void ARabbitsDeathHealsFourArrowsUpToTwelveOnceInFiveSecondsAndTheQuiverRefillsThem()
    {
        Play.Fresh();
        var ctl = Scenes.Obj("AnimalController", null, Vector3.zero, typeof(newController)).GetComponent<newController>();
        ctl.rabbit1 = Scenes.Prefab(Scenes.Obj("RABBIT1", null, Vector3.zero, typeof(Animation)));
        ctl.rabbit2 = Scenes.Prefab(Scenes.Obj("RABBIT2", null, Vector3.zero, typeof(Animation)));
        var stag = Scenes.Prefab(Scenes.Obj("Stag", null, Vector3.zero));
        // The controller's stag1 to stag5 and stag1T to stag5T fields are set by reflection,
        // giving every stag the same prefab and its own point at x = 5n, z = 20.
        for (int n = 1; n <= 5; n++)
        {
            typeof(newController).GetField("stag" + n).SetValue(ctl, stag);
            typeof(newController).GetField("stag" + n + "T").SetValue(ctl, Scenes.Obj("StagPoint" + n, null, new Vector3(5 * n, 0, 20)).transform);
        }
        FireButton.Playerhealth = 5;
        Host.Frame();
        // The first frame spawns the rabbit clones. Playing "death" on one of them and running one
        // more frame heals 5 + 4 = 9, and a second RABBIT1 clone now exists.
        GameObject.Find("RABBIT1(Clone)").GetComponent<Animation>().Play("death");
        Host.Frame();
        Assert.Equal(9, FireButton.Playerhealth);
        Assert.Equal(2, Object.FindObjectsOfType<Animation>().Count(a => a.name == "RABBIT1(Clone)"));
        // A second death only 4.8 s after the first must not heal, which keeps health at 9.
        GameObject.Find("RABBIT2(Clone)").GetComponent<Animation>().Play("death");
        Host.Run(4.8f);
        Assert.Equal(9, FireButton.Playerhealth);
        // After 5.1 s have passed, a further death heals again: 9 + 4 = 13 is capped, giving 12.
        Host.Run(0.3f);
        GameObject.Find("RABBIT2(Clone)").GetComponent<Animation>().Play("death");
        Host.Frame();
        Assert.Equal(12, FireButton.Playerhealth);

        FireButton.Playerhealth = 3;
        // The quiver is a trigger 10 units from the archer, so it is not touched on the first
        // frame and health stays at 3.
        var quiver = Scenes.Obj("QuiverPickup", null, new Vector3(0, 1, 10), typeof(BoxCollider), typeof(quiverScript));
        quiver.GetComponent<BoxCollider>().isTrigger = true;
        quiver.GetComponent<quiverScript>().particleEffect = Scenes.Prefab(Scenes.Obj("Sparkle", null, Vector3.zero));
        // PhysicsWorld.Contacts skips a pair when neither collider has a body, and here that body
        // is the archer's CharacterController.
        var archer = Scenes.Obj("Archer", null, new Vector3(0, 1, 0), typeof(CharacterController));
        Host.Frame();
        Assert.Equal(3, FireButton.Playerhealth);
        // Putting the archer on the quiver makes them overlap; the next frame refills health to
        // 12, destroys the quiver (a destroyed object tests false) and leaves a Sparkle clone.
        archer.transform.position = quiver.transform.position;
        Host.Frame();
        Assert.Equal(12, FireButton.Playerhealth);
        Assert.False(quiver);
        Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
    }

    [Theory]
    [InlineData(10, 6, false)]
    [InlineData(3, 6, true)]
    [InlineData(3, 10, false)]
    [InlineData(10, 3, true)]
    public void AStagTakesFrightInsideFourUnitsCalmsBeyondEightAndKeepsItsStateBetween(float first, float then, bool scared)
    {
        Play.Fresh();
        // Reset because this static flag would otherwise carry over from the previous case.
        FireButton.stagExcited = false;
        var player = Scenes.Obj("Player", null, new Vector3(0, 1, 0));
        player.tag = "Player";
        var stag = Scenes.Obj("Stag", null, new Vector3(0, 1, first), typeof(CharacterController), typeof(Animation), typeof(PatrolBehaviornew), typeof(moveaway));
        var patrol = stag.GetComponent<PatrolBehaviornew>();
        // The patrol point is only 0.3 units to the side, so a calm stag barely moves in one
        // frame, while a scared one must move more than 0.8 units.
        patrol.patrolPoints = new[] { Scenes.Obj("StagPoint", null, new Vector3(0.3f, 1, first)).transform };
        stag.GetComponent<moveaway>().patrolB = patrol;
        stag.GetComponents<MonoBehaviour>().ToList().ForEach(Scenes.Fill);
        Host.Frame();
        // The player is placed then units behind the stag's current position along z, and at is
        // recorded after the move so that only the next frame's movement is measured.
        player.transform.position = stag.transform.position - new Vector3(0, 0, then);
        Vector3 at = stag.transform.position;
        Host.Frame();
        Assert.Equal(scared, !patrol.enabled);
        Assert.Equal(scared, stag.GetComponent<Animation>().IsPlaying("run"));
        // A scared stag runs off at 50 units a second.
        Assert.Equal(scared, Vector3.Distance(at, stag.transform.position) > 0.8f);
    }

    [Fact]
    public void TheHorseRideWalksCrouchesClearsTheWavesMountsAndRidesToMissionComplete()
    {
        Play.Fresh();
        PlayerPrefs.SetString("SoundOn", "True");
        GameController.missionComplete = false;
        FireButton.enableHorse = false;
        var tpc = Scenes.Obj("Third Person Control", null, Vector3.zero);
        var archer = Scenes.Obj("ArcherPlayer", tpc, Vector3.zero, typeof(Animation));
        var rig = Scenes.Off(Scenes.Obj("Rig", null, Vector3.zero, typeof(PlayerRelativeControl), typeof(GameController)));
        var prc = rig.GetComponent<PlayerRelativeControl>();
        var gc = rig.GetComponent<GameController>();
        var fire = Scenes.Obj("_FireButton", null, Vector3.zero);
        var fakeHorse = Scenes.Off(Scenes.Obj("FakeHorse", null, Vector3.zero));
        var realHorse = Scenes.Off(Scenes.Obj("OriginalTPCHorse", null, Vector3.zero));
        var camera = Scenes.Off(Scenes.Obj("HorseCamera", null, Vector3.zero));
        var horse = Scenes.Obj("horseSaddle", null, Vector3.zero, typeof(Animation));
        // This child shares its parent's name; it is the one asserted to be switched off once the
        // archer is on the horse.
        var saddle = Scenes.Obj("horseSaddle", horse, Vector3.zero);
        var pivot = Scenes.Obj("CameraPivotParent", null, Vector3.zero);

        // The ride's rigidbody is kinematic, so PhysicsWorld.Step neither pulls it down with
        // gravity nor moves it by velocity; only the scripts move it.
        var ride = Scenes.Off(Scenes.Obj("Ride", null, Vector3.zero, typeof(AudioSource), typeof(Rigidbody), typeof(petrolbehviorgeton), typeof(petrolbehaviornext4)));
        ride.GetComponent<Rigidbody>().isKinematic = true;
        var getOn = ride.GetComponent<petrolbehviorgeton>();
        (getOn.player, getOn.fakeHorse, getOn.OriginalTPCHorse, getOn.PlayerRelativeCont) = (archer, fakeHorse, realHorse, prc);
        var run = ride.GetComponent<petrolbehaviornext4>();
        run.enabled = false;
        (run.player, run.horse, run.GameControllerScript, run.mainCamera) = (archer, horse.transform, gc, camera);
        run.patrolPoints = new[] { Scenes.Obj("RidePoint", null, new Vector3(0, 0, 40)).transform };
        // The chain runs walk, then the waves, then walk2, then the ride. Each Walk is handed the
        // object it passes control to, so the later links are built first.
        var walk2 = Walk(archer, fakeHorse, fire, prc, gc, ride);
        walk2.enabled = false;

        var waves = Scenes.Off(Scenes.Obj("Waves", null, Vector3.zero, typeof(AudioSource), typeof(EnemyWaypointsActivation))).GetComponent<EnemyWaypointsActivation>();
        // Seven waves are created, each holding one capsule enemy 20 units ahead.
        waves.EnemyCollection = Enumerable.Range(0, 7).Select(i => Scenes.Off(Scenes.Obj("Wave" + i, null, Vector3.zero))).ToArray();
        var enemies = waves.EnemyCollection.Select(w => Scenes.Obj("Enemy", w, new Vector3(0, 1, 20), typeof(CapsuleCollider)).GetComponent<CapsuleCollider>()).ToArray();
        (waves.playerRelativeControlScript, waves.player, waves.horse, waves.cameraPivotParent, waves.thisScript, waves.nextScript) = (prc, archer.transform, horse, pivot.transform, waves, walk2);
        var walk = Walk(archer, fakeHorse, fire, prc, gc, waves.gameObject);
        // Scenes.Fill runs on every script in the chain only after all the cross-references above
        // have been assigned.
        new[] { ride, waves.gameObject, rig, walk.gameObject, walk2.gameObject }.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList().ForEach(Scenes.Fill);

        // The walk: controls off, the player put on the path, walking to the first point, 1 s of turning
        // there, then the crouch and, 1 s later, the waves.
        Host.Run(0.1f);
        Assert.Contains("sound: playerWalkSound", Play.Log);
        Assert.Equal(36.41f, tpc.transform.position.x, 2);
        Assert.True(fakeHorse.activeSelf && !fire.activeSelf && !prc.enabled && !gc.enabled);
        Assert.True(archer.GetComponent<Animation>().IsPlaying("walk"));
        Host.Run(1.6f);
        // At 1.7 s the walker is still short of the first point at z = 2 and is still walking.
        Assert.InRange(walk.transform.position.z, 1.5f, 1.6f);
        Assert.True(archer.GetComponent<Animation>().IsPlaying("walk"));
        Host.Run(0.2f);
        Assert.True(archer.GetComponent<Animation>().IsPlaying("crouchBow"));
        Host.Run(1.1f);
        Assert.True(waves.gameObject.activeSelf && !walk.enabled);

        // The waves come 9.5 s later, each once the one before has lost its last capsule.
        Host.Run(9.5f);
        // Six rounds: wave i is active and wave i + 1 is not, wave i's only capsule is destroyed,
        // and two frames later wave i's object is gone. The seventh wave is left standing.
        for (int i = 0; i < 6; i++)
        {
            Assert.True(waves.EnemyCollection[i].activeSelf);
            Assert.False(waves.EnemyCollection[i + 1].activeSelf);
            Object.Destroy(enemies[i]);
            Host.Frame();
            Host.Frame();
            Assert.False(waves.EnemyCollection[i]);
        }
        // 0.6 s after the sixth wave, the archer plays the horse get-off animation, is reparented
        // under the camera pivot, and the jump sound has been logged exactly once.
        Host.Run(0.6f);
        Assert.True(archer.GetComponent<Animation>().IsPlaying("archerHorseGetOff"));
        Assert.Equal(pivot.transform, archer.transform.parent);
        Assert.Single(Play.Log, l => l == "sound: playerJump");
        Host.Run(0.5f);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("horseWalk"));
        Assert.False(saddle.activeSelf);
        Assert.True(walk2.enabled && !waves.enabled);

        // Getting on: the second walk hands over to the ride, which mounts, rears for 2 s, runs and completes the mission.
        Host.Run(2.6f);
        // 2.6 s into walk2 the ride has not yet been switched on; 0.2 s later it has.
        Assert.False(ride.activeSelf);
        Host.Run(0.2f);
        Assert.True(ride.activeSelf);
        Assert.Equal(10.8f, tpc.transform.position.x, 1);
        Assert.True(archer.GetComponent<Animation>().IsPlaying("archerHorseGetOn"));
        Host.Run(1.2f);
        // After 1.2 s of mounting, the horse flag is set, the real horse has replaced the fake
        // one, and player controls are still off.
        Assert.True(FireButton.enableHorse && realHorse.activeSelf && !fakeHorse.activeSelf && !prc.enabled);
        // After 2.1 s more the run script has taken over from the get-on script and the horse
        // rears; 2 s after that it is running forward.
        Host.Run(2.1f);
        Assert.True(run.enabled && !getOn.enabled);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("horseTwoLegs"));
        Host.Run(2);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("horseRun"));
        Assert.True(ride.transform.position.z > 0.5f);
        Assert.False(GameController.missionComplete);
        // The mission completes only during the next 8 s, on the ride toward the point at z = 40;
        // completion also turns the game controller and horse camera back on.
        Host.Run(8);
        Assert.True(GameController.missionComplete && gc.enabled && camera.activeSelf);
    }

    /// <summary>A scripted walk of the player to a point 2 ahead, a wait of 2 s there (1 s turning), then toward the next, crouching and turning on next.</summary>
    static PatrolBehaviorNext Walk(GameObject player, GameObject fakeHorse, GameObject fire, PlayerRelativeControl prc, GameController gc, GameObject next)
    {
        var walk = Scenes.Obj("Walk", null, Vector3.zero, typeof(AudioSource), typeof(PatrolBehaviorNext)).GetComponent<PatrolBehaviorNext>();
        (walk.player, walk.fakeHorse, walk.FireButton, walk.PlayerRelativeCont, walk.GameControllerScript, walk.nextWaypoints) = (player, fakeHorse, fire, prc, gc, next);
        // The player-rotation helper is a child of the walk object, offset by one unit on each
        // axis.
        walk.playerRotation = Scenes.Obj("PlayerRotation", walk.gameObject, Vector3.one);
        walk.patrolPoints = new[] { Scenes.Obj("Point1", null, new Vector3(0, 0, 2)).transform, Scenes.Obj("Point2", null, new Vector3(0, 0, 4)).transform };
        // Both bounds are set to 2, so any wait the script picks between them is exactly 2 s.
        walk.delayAtPatrolPointMin = walk.delayAtPatrolPointMax = 2;
        return walk;
    }
}
