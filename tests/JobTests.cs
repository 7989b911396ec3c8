/*
 * These xUnit tests run the game's scripts through the stub engine in rooms built by the host's
 * Room, then check flags, positions and which objects are shown after chosen frames. Most tests
 * begin with room(), which throws away the MainController to clear its flags, sets the flags asked
 * for and loads Room_1; that load destroys every object left from earlier tests except the kept
 * ones. Keys are passed to Engine.Frame as held names, so a key held in two frames in a row counts
 * as pressed only in the first. For that reason a frame with no keys sits between repeated
 * presses. stand moves the player onto an object and runs one frame, so the trigger contact has
 * begun before a key is pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Instance is read again on every use, so once room() replaces the controller, this gives the
    /// new controller's flags.
    /// </summary>
    static Dictionary<string, bool> flags => MainController.Instance.Inventary;

    // A fresh MainController with the given flags set, and Room_1 from the start's level builder.
    static GameObject room(params string[] set)
    {
        // This relies on Instance giving a fresh controller with cleared flags once the old one is
        // destroyed, as the last test checks.
        Object.Destroy(MainController.Instance.gameObject);
        foreach (var flag in set) flags[flag] = true;
        Engine.levelBuilder = Program.Room;
        Application.LoadLevel("Room_1");
        // The load happens at the end of this frame, so room() returns with Room_1 built but none
        // of its Start messages run yet.
        Engine.Frame();
        return Program.Find("Player");
    }

    static void stand(GameObject player, string on)
    {
        // The player is moved before the frame, so its position is already in the frame's starting
        // positions. The physics step only moves a solid box back if it moved during FixedUpdate,
        // so the player is not pushed back.
        player.transform.position = Program.Find(on).transform.position;
        Engine.Frame();
    }

    /// <summary>
    /// Rounding to two places absorbs float error from adding up 0.06 steps.
    /// </summary>
    static (double, double) at(GameObject g) =>
        (System.Math.Round(g.transform.position.x, 2), System.Math.Round(g.transform.position.y, 2));

    [Fact]
    public void StartMenu_PlayLoadsRoom1KeepingMusic_ExitQuits_OtherDoesNothing()
    {
        Program.Start();
        var music = Program.Find("music");
        var play = Program.Find("play");
        Engine.Frame();
        play.GetComponent<start_menu>().acction = "other";
        play.SendMessage("OnMouseDown");
        Engine.Frame();
        Assert.True(play);
        Program.Find("exit").SendMessage("OnMouseDown");
        // Engine.quit is static, so it is put back for the rest of the run.
        Assert.True(Engine.quit);
        Engine.quit = false;
        play.GetComponent<start_menu>().acction = "play";
        play.SendMessage("OnMouseDown");
        Engine.Frame();
        Assert.Equal("Room_1", Application.loadedLevelName);
        // The play button is destroyed by the load, while the music object survives it.
        Assert.False(play);
        Assert.True(music);
    }

    [Fact]
    public void Walk_OneDirectionPerFrame_HeldBySummoningAndPermitir()
    {
        var player = room();
        var animator = player.GetComponent<Animator>();
        // With left and up both held, only left is applied: the player moves 0.06 along x and walk
        // becomes 3.
        Engine.Frame("left", "up");
        Assert.Equal((-0.06, 0.0), at(player));
        Assert.Equal(3, animator.GetInteger("walk"));
        Engine.Frame("down");
        Assert.Equal((-0.06, -0.06), at(player));
        Assert.Equal(1, animator.GetInteger("walk"));
        Engine.Frame();
        Assert.Equal(0, animator.GetInteger("walk"));
        // A walk value of 5 holds the player still until the summoningEnd message arrives, as the
        // next two frames show.
        animator.SetInteger("walk", 5);
        Engine.Frame("right");
        Assert.Equal((-0.06, -0.06), at(player));
        player.SendMessage("summoningEnd");
        Engine.Frame("right");
        Assert.Equal((0.0, -0.06), at(player));
        Assert.Equal(4, animator.GetInteger("walk"));
        player.GetComponent<Movimiento_Player>().permitir = false;
        Engine.Frame("up");
        Assert.Equal((0.0, -0.06), at(player));
    }

    [Fact]
    public void ReadRecipe_SetsFlagAndShowsPaper_LeavingHidesIt()
    {
        var player = room();
        stand(player, "recipe_2");
        // The key is pressed in the frame after stand, while the contact is reported as
        // OnTriggerStay2D. Moving back to the origin ends the contact and hides the paper.
        Engine.Frame("enter");
        var paper = Program.Find("paper_recipe_2");
        Assert.True(flags["recipe_2"]);
        Assert.True(paper.activeSelf);
        player.transform.position = new Vector3(0, 0, 0);
        Engine.Frame();
        Assert.False(paper.activeSelf);
    }

    [Fact]
    public void PickUp_RefusedBeforeRecipe_NotBackWhenRoomLoadsAgain()
    {
        var player = room();
        // The bone is at (-9, 8). Pressing space there before recipe_1 leaves the flag false and
        // the object in place.
        stand(player, "bone");
        Engine.Frame("space");
        Assert.False(flags["i_bone"]);
        Assert.True(Program.Find("bone"));
        stand(player, "recipe_1");
        Engine.Frame("space");
        stand(player, "bone");
        Engine.Frame("space");
        Assert.True(flags["i_bone"]);
        Assert.Null(Program.Find("bone"));
        Application.LoadLevel("Room_1");
        // The first frame ends with the load, and the second runs the rebuilt room's Start
        // messages. After that, the bone already picked up is inactive instead of back.
        Engine.Frame();
        Engine.Frame();
        Assert.False(Program.Find("bone").activeSelf);
    }

    [Fact]
    public void Cauldron_RecipesInOrder_OneSpellPerPress_NeverTwice_NothingOutside()
    {
        var player = room("i_key", "i_bone", "i_stone", "i_wood", "i_glove", "i_feather");
        // Pressed at the origin, away from the cauldron, space makes no spell.
        Engine.Frame("space");
        Assert.False(flags["i_spell_1"]);
        stand(player, "cauldron");
        // Recipe 3's items are held too, but one press makes only spell 1. Spell 3 comes on the
        // next press, because recipe 2's items are missing.
        Engine.Frame("space");
        Assert.True(flags["i_spell_1"]);
        Assert.False(flags["i_key"] || flags["i_bone"] || flags["i_stone"]);
        Assert.False(flags["i_spell_3"]);
        Engine.Frame();
        Engine.Frame("space");
        Assert.True(flags["i_spell_3"]);
        Assert.False(flags["i_wood"] || flags["i_glove"] || flags["i_feather"]);
        // Restoring recipe 1's items and pressing again leaves them unused, so spell 1 is never
        // made twice.
        flags["i_key"] = flags["i_bone"] = flags["i_stone"] = true;
        Engine.Frame();
        Engine.Frame("space");
        Assert.True(flags["i_key"] && flags["i_bone"] && flags["i_stone"]);
    }

    [Fact]
    public void Torch_OpensItsDoor()
    {
        var player = room();
        stand(player, "torch");
        Engine.Frame("enter");
        Assert.True(Program.Find("torch_door").GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(Program.Find("torch").GetComponent<Animator>().GetBool("Open"));
    }

    [Fact]
    public void Table_GrabbedMovesInsteadOfPlayer_ReleasedGivesControlBack()
    {
        var player = room();
        var table = Program.Find("table");
        stand(player, "table");
        // Released while the player still overlaps it, the same press does not grab it again.
        Engine.Frame("space");
        Engine.Frame();
        Engine.Frame("space");
        Engine.Frame("left");
        Assert.Equal((5.94, 6.0), at(player));
        Engine.Frame("space");
        // Twenty frames of right at 0.06 each move the table 1.2, from 6 to 7.2, while the player
        // stays at 5.94.
        for (int i = 0; i < 20; i++) Engine.Frame("right");
        Assert.Equal((7.2, 6.0), at(table));
        Assert.Equal((5.94, 6.0), at(player));
        Engine.Frame("space");
        Engine.Frame("left");
        Assert.Equal((7.2, 6.0), at(table));
        Assert.Equal((5.88, 6.0), at(player));
    }

    [Fact]
    public void ChangeRoom_SpawnsByPair_DoorsLavaAndFinalDoorFollowRecipes()
    {
        stand(room(), "exit_Room_2");
        Assert.Equal("Room_2", Application.loadedLevelName);
        Assert.Equal(("Room_1", "Room_2"), (MainController.Instance.origin, MainController.Instance.destiny));
        // Coming from Room_1 into Room_2 puts the player at (0, 3) as soon as the room is built,
        // before any further frame.
        Assert.Equal((0.0, 3.0), at(Program.Find("Player")));
        Assert.False(Program.Find("door").GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(Program.Find("final_door").activeSelf);
        // Room_1 from Room_2 is not listed: the room's own position stays.
        stand(Program.Find("Player"), "exit_Room_1");
        Assert.Equal((0.0, 0.0), at(Program.Find("Player")));
        // The door, lava and final door are checked as room() returns, before any Start message of
        // the new room has run.
        room("recipe_1", "recipe_4");
        Assert.True(Program.Find("door").GetComponent<BoxCollider2D>().isTrigger);
        Assert.False(Program.Find("lava").GetComponent<BoxCollider2D>().isTrigger);
        Assert.False(Program.Find("final_door").activeSelf);
    }

    [Fact]
    public void Icon_HiddenUntilItsFlag_StaysShownAfter()
    {
        room();
        Engine.Frame();
        var icon = Program.Find("icon_i_rope").GetComponent<SpriteRenderer>();
        Assert.False(icon.enabled);
        flags["i_rope"] = true;
        Engine.Frame();
        Assert.True(icon.enabled);
        flags["i_rope"] = false;
        Engine.Frame();
        // Once shown, the icon stays shown even after its flag is cleared.
        Assert.True(icon.enabled);
    }

    [Fact]
    public void MainController_SurvivesLoads_BuiltAfreshAfterDestroyed()
    {
        room("i_key");
        var controller = MainController.Instance;
        Application.LoadLevel("Room_2");
        Engine.Frame();
        // The same controller and its flags survive the load.
        Assert.Same(controller, MainController.Instance);
        Assert.True(flags["i_key"]);
        Object.Destroy(controller.gameObject);
        Assert.NotSame(controller, MainController.Instance);
        Assert.False(flags["i_key"]);
    }
}
