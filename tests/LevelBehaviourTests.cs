/*
 * Tests one level script at a time in a scene assembled by hand instead of by Scenes.Build. Make
 * places a named, tagged object, Trigger gives one a trigger collider of a set radius, and each
 * test wires the script's fields before stepping frames. Static state such as loadedLevelName or
 * FPSInputController.attack is set directly, and Engine.Reset partway through a test starts a
 * second, empty scene.
 */
using UnityEngine;
using Xunit;

/// <summary>Each level behaviour in a scene of the few objects it needs, as a level holds them.</summary>
public class LevelBehaviourTests : Play
{
    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        return o;
    }

    static GameObject Trigger(string name, float radius)
    {
        var o = new GameObject(name);
        var c = o.AddComponent<Collider>();
        c.isTrigger = true;
        c.radius = radius;
        return o;
    }

    [Fact]
    public void WolfRunsToTheDeadOnceOneHeadIsLeftAndHowlsThere()
    {
        // With two heads left the wolf stays put; once head2 is destroyed only one remains, and
        // the wolf runs toward the dead-tagged object at x 20.
        new GameObject("Level").AddComponent<enimieslength>();
        Make("Head1", Vector3.zero, "head");
        var head2 = Make("Head2", Vector3.zero, "head");
        Make("Dead", new Vector3(20, 0, 0), "dead");
        var wolf = new GameObject("Wolf");
        wolf.AddComponent<Rigidbody>();
        wolf.AddComponent<Animation>();
        wolf.AddComponent<WolfBehaviour>();
        Program.Run(5);
        Assert.Equal(0f, wolf.transform.position.x);

        Object.Destroy(head2);
        Program.Run(10);
        Assert.True(wolf.animation.IsPlaying("run"));
        // 10 frames of running cover 0.5 to 2 units; after 150 more the wolf stops between 17 and
        // 17.5, short of the target at 20, howls and is frozen.
        Assert.InRange(wolf.transform.position.x, 0.5f, 2f);
        Program.Run(150);
        Assert.True(wolf.animation.IsPlaying("howl"));
        Assert.InRange(wolf.transform.position.x, 17f, 17.5f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, wolf.rigidbody.constraints);
    }

    [Fact]
    public void WolfBitesTheSheepWithinFiveUnits()
    {
        // The sheep starts 6 units away, beyond the 5-unit bite range, so patrolling goes on; at 4
        // units the wolf bites, stops patrolling and freezes.
        var sheep = Make("SHEEP", new Vector3(0, 0, 6));
        // The clip is named so that the sheep's Animation has flipOnBack to play.
        sheep.AddComponent<Animation>().clip = new AnimationClip { name = "flipOnBack" };
        sheep.AddComponent<SheepDeath>();
        var wolf = new GameObject("Wolf");
        wolf.AddComponent<Rigidbody>();
        wolf.AddComponent<Animation>();
        wolf.AddComponent<PatrolBehavior1>();
        wolf.AddComponent<StartAttackScrip>();
        Program.Run(1);
        Assert.True(wolf.GetComponent<PatrolBehavior1>().enabled);

        sheep.transform.position = new Vector3(0, 0, 4);
        Program.Run(1);
        Assert.True(wolf.animation.IsPlaying("standBite"));
        Assert.False(wolf.GetComponent<PatrolBehavior1>().enabled);
        Assert.True(sheep.animation.IsPlaying("flipOnBack"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, wolf.rigidbody.constraints);
    }

    [Fact]
    public void PatrolAreaStartsTheFinalBossFight()
    {
        // Named finalscene 1 here; the next test uses plain finalscene to reach the other branch.
        Application.loadedLevelName = "finalscene 1";
        var area = Trigger("Area", 3).AddComponent<StopPatrolling>();
        area.enemy = new GameObject("Dragon");
        area.enemy.SetActive(false);
        area.boss = new GameObject("Werewolf");
        new GameObject("Apache").AddComponent<Fly>();
        // At 10 units the player is outside the radius-3 trigger, so patrolling goes on and the
        // Dragon stays hidden; at 2 units it is inside, which shows the Dragon, hides the
        // Werewolf, sets the Apache flying and stops patrolling until attack is set.
        var player = Make("Player", new Vector3(0, 0, 10));
        player.AddComponent<Collider>();
        Program.Run(1);
        Assert.True(area.patrolChange);
        Assert.False(area.enemy.activeSelf);

        player.transform.position = new Vector3(0, 0, 2);
        Program.Run(1);
        Assert.True(area.enemy.activeSelf);
        Assert.False(area.boss.activeSelf);
        Assert.True(Find<Fly>("Apache").fly);
        Assert.False(area.patrolChange);
        FPSInputController.attack = true;
        Program.Run(1);
        Assert.True(area.patrolChange);
    }

    [Fact]
    public void PatrolAreaOnTheFinalSceneTurnsBackAndEndsTheGame()
    {
        Application.loadedLevelName = "finalscene";
        var camera = new GameObject("FPSCamera").AddComponent<GamePlay>();
        var area = Trigger("Area", 3).AddComponent<StopPatrolling>();
        var player = Make("Player", new Vector3(0, 0, 10));
        player.AddComponent<Collider>();
        FPSInputController.attack = true;
        // Under plain finalscene, with the player outside and attack set, the game is not over
        // after 170 frames but is by 185.
        Program.Run(170);
        Assert.False(camera.gameOver);
        Program.Run(15);
        Assert.True(camera.gameOver);

        FPSInputController.attack = false;
        // Stepping inside with attack off stops patrolling at once, and 240 frames later
        // patrolling starts again.
        player.transform.position = Vector3.zero;
        Program.Run(1);
        Assert.False(area.patrolChange);
        Program.Run(240);
        Assert.True(area.patrolChange);
    }

    [Fact]
    public void HeadStayingInTheTriggerEndsTheGameAfterTwoSeconds()
    {
        var camera = new GameObject("FPSCamera").AddComponent<GamePlay>();
        var trigger = Trigger("GameOverArea", 2);
        trigger.AddComponent<gameOverScript>();
        // A head 1 unit from the centre of the radius-2 trigger is inside it; at 9 units it is
        // out.
        var head = Make("Head", new Vector3(0, 0, 1), "head");
        head.AddComponent<Collider>();
        Program.Run(60);
        head.transform.position = new Vector3(0, 0, 9);
        Program.Run(180);
        head.transform.position = new Vector3(0, 0, 1);
        // 60 frames inside, 180 out, then 100 in: 160 frames inside in all is past two seconds at
        // 60 frames a second, yet the game goes on, so the count restarts on entry; 130 frames of
        // the second stay pass it, end the game and turn the trigger off.
        Program.Run(100);
        Assert.False(camera.gameOver);
        Assert.True(trigger.collider.enabled);
        Program.Run(30);
        Assert.True(camera.gameOver);
        Assert.False(trigger.collider.enabled);
    }

    [Fact]
    public void HealthDrainsOnlyWhileTheCubeAndCameraAreOn()
    {
        var camera = new GameObject("Camera").AddComponent<Camera>();
        // A new GameObject is active, but the cube is found off after the first frames, so health
        // stays at 100 until the test switches it back on.
        var drain = new GameObject("Drain").AddComponent<activeCube>();
        drain.cube = new GameObject("Cube");
        drain.stopHealthCamera = camera;
        Program.Run(2);
        Assert.False(drain.cube.activeSelf);
        Assert.Equal(100f, GamePlay.playerHealth);
        drain.cube.SetActive(true);
        // 2 frames with the cube and camera on take 6 health, 3 a frame; with the camera off
        // nothing drains.
        Program.Run(2);
        Assert.Equal(94f, GamePlay.playerHealth);
        camera.enabled = false;
        Program.Run(2);
        Assert.Equal(94f, GamePlay.playerHealth);
    }

    [Fact]
    public void NearEnemyShowsOnlyWithinActiveDistance()
    {
        var player = Make("Player", Vector3.zero);
        var near = Make("Spawn", new Vector3(0, 0, 10)).AddComponent<dist>();
        near.Enemy_object = new GameObject("Enemy");
        // At distance 10 with active_distance 5 the enemy stays hidden; at distance 4 it is shown.
        near.active_distance = 5;
        Program.Run(1);
        Assert.False(near.Enemy_object.activeSelf);
        player.transform.position = new Vector3(0, 0, 6);
        Program.Run(1);
        Assert.True(near.Enemy_object.activeSelf);
    }

    [Fact]
    public void SwarmTurnsSpeedDegreesASecond()
    {
        var swarm = new GameObject("Swarm").AddComponent<SwarmCenter>();
        swarm.speed = 30;
        Program.Run(1);
        float start = swarm.transform.eulerAngles.y;
        // 60 frames, one second at 60 frames a second, turn it by speed, 30 degrees, compared
        // modulo 360 to two decimals.
        Program.Run(60);
        Assert.Equal((start + 30) % 360, swarm.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TiledTextureStepsThroughItsTiles()
    {
        var tiles = new GameObject("Fire");
        tiles.AddComponent<Renderer>().sharedMaterial = new Material();
        tiles.AddComponent<AnimateTiledTexture>();
        var material = tiles.renderer.sharedMaterial;
        Program.Run(1);
        // A scale of 0.5 on both axes makes a 2×2 grid, and the offset moves to the next tile
        // every 6 frames in the order the loop checks.
        Assert.Equal("(0.5, 0.5)", material.GetTextureScale("_MainTex").ToString());
        foreach (var offset in new[] { "(0.5, 0)", "(0, 0.5)", "(0.5, 0.5)", "(0, 0)" })
        {
            Assert.Equal(offset, material.GetTextureOffset("_MainTex").ToString());
            Program.Run(6);
        }
    }

    [Fact]
    public void SoldierClipLoops()
    {
        var model = new GameObject("Soldier");
        model.AddComponent<Animation>();
        var loop = new GameObject("Loop").AddComponent<animation_loop>();
        loop.soldieranimation = new AnimationClip { name = "patrol" };
        loop.model = model.transform;
        Program.Run(1);
        // The script sets the clip to loop on the model's Animation and plays it.
        Assert.Equal(WrapMode.Loop, model.animation["patrol"].wrapMode);
        Assert.True(model.animation.IsPlaying("patrol"));
    }

    [Fact]
    public void CutSceneSwitches()
    {
        var scene = new GameObject("Intro").AddComponent<controle>();
        scene.solder1 = new GameObject("Soldier");
        scene.cam1 = new GameObject("Cam1");
        scene.cam2 = new GameObject("Cam2");
        var later = new GameObject("Later").AddComponent<controler>();
        later.camera = new GameObject("LaterCamera");
        var off = new GameObject("Off").AddComponent<controler1>();
        off.camera = new GameObject("OffCamera");
        // After the first frame only cam2 of the cut-scene objects is on; at 101 frames the
        // controler camera comes on, and at 182 cam1 takes over from cam2, while the controler1
        // camera is off at both checks.
        Program.Run(1);
        Assert.False(scene.solder1.activeSelf);
        Assert.False(scene.cam1.activeSelf);
        Assert.True(scene.cam2.activeSelf);
        Assert.False(later.camera.activeSelf);
        Assert.False(off.camera.activeSelf);
        Program.Run(100);
        Assert.True(later.camera.activeSelf);
        Assert.False(scene.cam1.activeSelf);
        Program.Run(81);
        Assert.True(scene.cam1.activeSelf);
        Assert.False(scene.cam2.activeSelf);
        Assert.False(off.camera.activeSelf);
    }

    [Fact]
    public void IntroEndsOnAKeyOtherThanEscapeOrAfter32Seconds()
    {
        var intro = new GameObject("Intro").AddComponent<controle_anim>();
        intro.maingame = new GameObject("Main");
        intro.animations = new GameObject("Animations");
        Program.Run(1);
        // Escape leaves the intro running; another key, here Space, switches to the main game.
        Program.Key(KeyCode.Escape);
        Assert.False(intro.maingame.activeSelf);
        Program.Key(KeyCode.Space);
        Assert.True(intro.maingame.activeSelf);
        Assert.False(intro.animations.activeSelf);

        // Resetting without deleting the prefs file gives a fresh scene; 60 × 32 − 10 = 1910
        // frames fall short of 32 s, and 20 more pass it.
        Engine.Reset(Prefs);
        intro = new GameObject("Intro").AddComponent<controle_anim>();
        intro.maingame = new GameObject("Main");
        intro.animations = new GameObject("Animations");
        Program.Run(60 * 32 - 10);
        Assert.False(intro.maingame.activeSelf);
        Program.Run(20);
        Assert.True(intro.maingame.activeSelf);
    }
}
