// The example that plays the Unity engine's part: it builds the start menu, and a stand-in room for
// each level as a scene would, then turns each typed line into frames of the stand-in engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Four recipes of three item names each. Row r gives stand recipe_(r+1) and its item objects,
    /// so "bone" belongs to recipe_1 and "scissors" to recipe_4.
    /// </summary>
    static readonly string[][] recipes =
    {
        new[] { "key", "bone", "stone" }, new[] { "mushroom", "eye", "rope" },
        new[] { "wood", "glove", "feather" }, new[] { "powder", "salt", "scissors" },
    };
    /// <summary>
    /// Holds the last snapshot from state(). report prints only entries that differ from it, so
    /// Start and Room refresh it after building a scene.
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();

    public static void Main()
    {
        // With the invariant culture, positions print as 5.94 with a point and numbers parse the
        // same way on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        string line;
        // The loop stops when the game quits or when input ends.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int frames = 1;
            // "click NAME" sends OnMouseDown to the newest object with that name and then runs one
            // frame with no keys held. An unknown name only runs the frame.
            if (words.Count == 2 && words[0] == "click")
            {
                Find(words[1])?.SendMessage("OnMouseDown");
                words.Clear();
            }
            else if (words.Count > 0 && int.TryParse(words[^1], out int repeat))
            {
                // A trailing number is a frame count. "left up 3" holds left and up for three
                // frames, and "5" alone runs five empty frames. A count of 0 or less runs no frame
                // but still prints a report.
                frames = repeat;
                words.RemoveAt(words.Count - 1);
            }
            // Each frame gets a fresh array of the same keys, and a quit skips the frames that
            // remain.
            for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(words.ToArray());
            report();
        }
    }

    // Builds the start menu and registers the rooms with the engine.
    public static void Start()
    {
        // Room must be registered before any load, because Application.load calls levelBuilder
        // after it destroys the objects that are not kept.
        Engine.levelBuilder = Room;
        var music = new GameObject("music").AddComponent<AudioSource>();
        foreach (var acction in new[] { "play", "exit" })
        {
            var button = new GameObject(acction).AddComponent<start_menu>();
            button.acction = acction;
            // Only the play button gets the music source; exit gets null.
            button.audioSource = acction == "play" ? music : null;
        }
        // The snapshot is taken once the menu is built, so the first report lists only what the
        // frames change.
        seen = state();
    }

    /// <summary>
    /// New objects are appended, so this finds the newest one. Objects kept across loads sit
    /// earlier in the list, which means a rebuilt room's copy wins over them.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.LastOrDefault(g => g.name == name);

    // One stand-in room for Room_1, Room_2, ...; nothing collides near the origin.
    public static void Room(string level)
    {
        // This is the number after "Room_": "Room_3" gives 3. A name in any other form throws.
        int number = int.Parse(level.Substring("Room_".Length));
        for (int r = 0; r < recipes.Length; r++)
        {
            // Stands sit at y 6 with x = -6 + 2r, that is -6, -4, -2 and 0. Each stand gets a
            // hidden paper object.
            var stand = make("recipe_" + (r + 1), -6 + 2 * r, 6, true).AddComponent<Collision>();
            stand.text = stand.name;
            stand.firstPapire = new GameObject("paper_" + stand.name);
            stand.firstPapire.SetActive(false);
            for (int i = 0; i < 3; i++)
            {
                // Items line up at y 8 with x = -11 + 2(3r + i), running from -11 for key to 11
                // for scissors. They are two apart, so no two overlap.
                var item = make(recipes[r][i], -11 + 2 * (3 * r + i), 8, true).AddComponent<Item_show>();
                item.floor_item = item.name;
                item.recipe_father = stand.name;
            }
        }
        make("cauldron", 2, 6, true).AddComponent<Cauldron>();
        var torch = make("torch", 4, 6, true).AddComponent<Torch>();
        torch.animator = torch.gameObject.AddComponent<Animator>();
        torch.door = make("torch_door", 3, -6, false);
        make("door", -6, -6, false).tag = "door";
        make("lava", -3, -6, false).tag = "lava";
        make("final_door", 0, -6, false).tag = "final_door";
        var table = make("table", 6, 6, true).AddComponent<Mover_Mesa>();
        table.mov = table.gameObject.AddComponent<Mover>();
        // The exit to the next room is always at x 8. The exit back, at x -8, exists only from
        // Room_2 on.
        exit(level, number + 1, 8);
        if (number > 1) exit(level, number - 1, -8);
        // One hidden icon is made for each inventory flag that starts with i_, using the
        // controller's flags as they stand when the room is built.
        foreach (var flag in MainController.Instance.Inventary.Keys.Where(k => k.StartsWith("i_")))
        {
            var icon = new GameObject("icon_" + flag);
            icon.AddComponent<SpriteRenderer>().enabled = false;
            icon.AddComponent<ui_start>().i_name = flag;
        }
        // The player is made last, so in each frame its scripts run after those of every other
        // object in the room.
        var player = make("Player", 0, 0, false);
        player.tag = "Player";
        var walker = player.AddComponent<Movimiento_Player>();
        walker.animator = player.AddComponent<Animator>();
        table.mov_Play = walker;
        Console.WriteLine("== " + level);
        foreach (var g in Engine.objects) Console.WriteLine(g.name + " " + describe(g));
        // Taking the snapshot here means the report after a load shows only changes since the room
        // was built.
        seen = state();
    }

    /// <summary>
    /// The third argument makes the box a trigger, which reports contact. Solid boxes block each
    /// other instead.
    /// </summary>
    static GameObject make(string name, float x, float y, bool trigger)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return g;
    }

    static void exit(string level, int to, float x)
    {
        var exit = make("exit_Room_" + to, x, 0, true).AddComponent<Change_scene>();
        exit.level = "Room_" + to;
        exit.origin = level;
    }

    static string position(GameObject g) => $"({g.transform.position.x:0.##}, {g.transform.position.y:0.##})";

    /// <summary>
    /// For example, the torch after opening prints "(4, 6) shown trigger open". An active object
    /// with no SpriteRenderer counts as shown.
    /// </summary>
    static string describe(GameObject g) =>
        position(g) + (g.activeSelf && g.GetComponent<SpriteRenderer>()?.enabled != false ? " shown" : " hidden")
        + (g.GetComponent<BoxCollider2D>()?.isTrigger == true ? " trigger" : "")
        + (g.GetComponent<Animator>()?.GetBool("Open") == true ? " open" : "");

    // Inventory flags as "name=value", objects but the player as "name " and where they are and show.
    static Dictionary<string, string> state()
    {
        // The suffixes keep a flag and an object with the same name apart: flag recipe_1 becomes
        // "recipe_1=" and the stand becomes "recipe_1 ". Among objects with the same name, the
        // last one wins.
        var now = MainController.Instance.Inventary.ToDictionary(f => f.Key + "=", f => f.Value.ToString());
        // The player is skipped here because report prints its position separately.
        foreach (var g in Engine.objects.Where(g => g.tag != "Player")) now[g.name + " "] = describe(g);
        return now;
    }

    static void report()
    {
        var player = Find("Player");
        var line = Application.loadedLevelName == "" ? "menu" : Application.loadedLevelName;
        if (player) line += $" player {position(player)} walk {player.GetComponent<Animator>().GetInteger("walk")}";
        var now = state();
        // Each new or changed entry is added as key plus value, such as " | i_bone=True". Keys
        // that have vanished print as " | bone gone".
        foreach (var entry in now.Where(e => seen.GetValueOrDefault(e.Key) != e.Value)) line += " | " + entry.Key + entry.Value;
        foreach (var gone in seen.Keys.Where(k => !now.ContainsKey(k))) line += " | " + gone + "gone";
        Console.WriteLine(Engine.quit ? line + " | quit" : line);
        seen = now;
    }
}
