// The start: plays the engine host's part on the stand-in. It loads "Menu", then each level that
// Application.LoadLevel names, built from the game's own components as its scene would be, runs
// frames of 1/60 s and reads one command a line: wait S, esc, tap X Y, look YAW PITCH.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// An argument such as de-DE sets the UI culture that Application.systemLanguage reads; de-DE is
// not neutral, so its parent's English name, German, parses to SystemLanguage.German.
if (args.Length > 0) CultureInfo.CurrentUICulture = new CultureInfo(args[0]);
string level = "Menu";
int frames = 0;
bool quit = false;
// Starts from a known state: no objects, events, prefs or input, timeScale 1 and a 1280 by 800
// screen.
Host.Reset();
Load();
Status();
// Runs until input ends or a frame has seen Quit; once quit is set, no Status line follows that
// command.
for (string line; !quit && (line = Console.ReadLine()) != null;)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0) continue;
    // The seconds become whole frames: wait 0.5 gives 30 frames, wait 0.01 rounds 0.6 up to 1, and
    // wait 0 runs none.
    if (w[0] == "wait")
        for (int n = (int)Math.Round(F(1) * 60); n > 0 && !quit; n--) Frame();
    else if (w[0] == "esc")
    {
        // The key is held through one frame, where GetKey sees it; Release then moves it into
        // Input.up, and the second frame is the only one where GetKeyUp is true, because Step
        // clears Input.up at its end.
        Host.Press(KeyCode.Escape);
        Frame();
        Host.Release(KeyCode.Escape);
        if (!quit) Frame();
    }
    else if (w[0] == "tap")
    {
        // The tap lives for one frame only: Step clears GUI.tap after OnGUI, so a tap that hits no
        // button is lost.
        Host.Tap(F(1), F(2));
        Frame();
    }
    else if (w[0] == "look" && Input.gyro.enabled && GameObject.Find("Head") != null)
        GameObject.Find("Head").transform.localEulerAngles = new Vector3(F(2), F(1), 0);
    if (!quit) Status();

    // The invariant culture keeps 0.5 a half even when args[0] picked a culture with a decimal
    // comma.
    float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
}

void Frame()
{
    // Each host frame is 1/60 s of real time, and Step scales it by Time.timeScale, so with
    // timeScale 0 the frame count grows while game time stands still.
    Host.Step(1f / 60);
    frames++;
    foreach (string e in Host.events) Console.WriteLine(e);
    // The events are printed before the check, so the Quit line is shown even though no later
    // command runs.
    quit = Host.events.Contains("Quit");
    Host.events.Clear();
    // LoadLevel only records the name. The load happens here, after the whole frame, and clearing
    // Host.level makes it happen once.
    if (Host.level == null) return;
    level = Host.level;
    Host.level = null;
    Load();
}

// The old scene's objects go and the new one's are made.
void Load()
{
    Host.ClearScene();
    Scenes.Load(level);
    Console.WriteLine("loaded " + level);
}

void Status()
{
    // The time is host frames over 60, not Time.time: 90 frames print 1.50s whatever the
    // timeScale.
    string s = $"{frames / 60f:F2}s {level} timeScale={Time.timeScale}";
    GameObject banda = GameObject.Find("banda"), girl = GameObject.Find("girl");
    // Find sees only active objects, so each part of the line appears only while its object exists
    // and is active.
    if (GameObject.Find("Menu") != null) s += " | banner " + (GameObject.Find("Menu").GetComponent<AdBanner>().shown ? "shown" : "hidden");
    // A material that has no texture yet prints an empty name.
    if (banda != null) s += $" | player {banda.transform.position} {banda.GetComponent<walk>().mat.mainTexture?.name}";
    // Each door prints its local y angle in whole degrees; Scenes starts all three at 180.
    foreach (string door in new[] { "DoorD", "Door2", "Door3" })
        if (GameObject.Find(door) != null) s += $" | {door} {GameObject.Find(door).transform.localEulerAngles.y:F0}";
    // Only sprate objects that are active in the hierarchy are listed, which needs Head and Main
    // Camera above them to be active as well.
    s += " | prompts " + string.Join(",", Host.objects.Where(o => o.name.StartsWith("sprate") && o.activeInHierarchy).Select(o => o.name));
    if (girl != null)
    {
        Animator a = girl.GetComponent<Animator>();
        s += $" | girl {girl.transform.position}" + string.Concat(new[] { "Sit", "Idle", "Walk", "Hello", "Typing", "Yawn" }.Select(p => $" {p}={a.GetInteger(p)}"));
    }
    // Lists every object whose first AudioSource is playing, in scene order.
    Console.WriteLine(s + " | sounds " + string.Join(",", Host.objects.Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name)));
}

// The scenes, built from the game's components with their fields set as the scene would set them.
public static class Scenes
{
    public static void Load(string level)
    {
        // Any other level name builds nothing, so the scene stays empty after ClearScene.
        if (level == "Menu")
        {
            // Status looks for this object by the name Menu to print the banner flag.
            menu m = new GameObject("Menu").AddComponent<menu>();
            m.patti = new Texture();
            // A single GUIStyle serves all three fields.
            m.loading_ = m.play_btn = m.mgames = new GUIStyle();
            m.gameObject.AddComponent<AdBanner>();
        }
        else if (level == "Dino_Jungle_patch3")
            Game();
    }

    /// <summary>
    /// The parent is set before the position, and the position setter converts through the parent,
    /// so x, y and z are world coordinates. Head, made at y 1.6 under banda at the origin, gets
    /// local y 1.6; Main Camera, made at world y 1.6 under Head, gets local y 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z, bool sound = false)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.position = new Vector3(x, y, z);
        if (sound) g.AddComponent<AudioSource>();
        return g;
    }

    /// <summary>
    /// The trigger box is 2 by 2 by 2 at ground level. Host sends OnTriggerEnter to both sides when
    /// any collider, trigger or not, first overlaps it.
    /// </summary>
    static GameObject Zone(string name, string tag, float x, float z)
    {
        GameObject g = Make(name, null, x, 0, z);
        g.tag = tag;
        Collider box = g.AddComponent<Collider>();
        (box.size, box.isTrigger) = (new Vector3(2, 2, 2), true);
        return g;
    }

    static void Game()
    {
        GameObject banda = Make("banda", null, 0, 0, 0, true);
        banda.tag = "Player";
        // A solid box 0.5 wide and 2 tall, centred on the player, so overlaps with the trigger
        // zones are counted.
        banda.AddComponent<Collider>().size = new Vector3(0.5f, 2, 0.5f);
        walk player = banda.AddComponent<walk>();
        player.green = new Texture { name = "green" };
        player.red = new Texture { name = "red" };
        player.green_CH = new Texture { name = "green_CH" };
        player.red_CH = new Texture { name = "red_CH" };
        player.mat = new Material();
        player.sound = new AudioClip();
        player.speed = 1.5f;
        PauseAuto pause = banda.AddComponent<PauseAuto>();
        pause.gp_tex = new Texture { width = 400, height = 300 };
        pause.resume = pause.menu_btn = new GUIStyle();
        pause.banda = banda;
        banda.AddComponent<gyro>();
        GameObject head = Make("Head", banda, 0, 1.6f, 0);
        GameObject cam = Make("Main Camera", head, 0, 1.6f, 0);
        camera_cast gaze = cam.AddComponent<camera_cast>();
        // Six prompts sit under the camera, all starting inactive; Status lists any that become
        // active.
        GameObject[] prompts = new[] { "sprate1", "sprate2", "sprate3", "sprate1_ch", "sprate2_ch", "sprate3_ch" }.Select(n => Make(n, cam, 0, 1.6f, 0)).ToArray();
        foreach (GameObject p in prompts) p.SetActive(false);
        (gaze.sprate1, gaze.sprate2, gaze.sprate3, gaze.sprate1_ch, gaze.sprate2_ch, gaze.sprate3_ch) = (prompts[0], prompts[1], prompts[2], prompts[3], prompts[4], prompts[5]);
        Make("Paon", banda, 0, 1.2f, 0).AddComponent<Collider>().size = new Vector3(0.4f, 0.1f, 0.4f);

        // The three doors stand at z -6, x 6 and x -6, each with its own AudioSource.
        GameObject doorD = Make("DoorD", null, 0, 1, -6, true), door2 = Make("Door2", null, 6, 1, 0, true), door3 = Make("Door3", null, -6, 1, 0, true);
        doorD.AddComponent<door_move>();
        door3.AddComponent<door_move>();
        door2.AddComponent<door_move2>();
        foreach (GameObject d in new[] { doorD, door2, door3 })
        {
            d.AddComponent<Collider>().size = new Vector3(1.2f, 2.5f, 1.2f);
            // Each door starts at local yaw 180, the value Status first prints.
            d.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        Make("Sound Trigger 1", null, 0, 1, -7, true).AddComponent<sound_trigger>();
        Make("Sound Trigger 2", null, 7, 1, 0, true).AddComponent<sound_trigger>();
        // Each zone lies 3 units from the origin, between the origin and its door. zone 4, at z 3,
        // gets Door2 just as zone 2 does.
        Zone("zone D", "Untagged", 0, -3).AddComponent<SendMess>().door = doorD;
        Zone("zone 2", "Untagged", 3, 0).AddComponent<SendMess1>().door = door2;
        Zone("zone 3", "Untagged", -3, 0).AddComponent<SendMess2>().door = door3;
        Zone("zone 4", "Untagged", 0, 3).AddComponent<SendMess4>().door = door2;

        GameObject girl = Make("girl", null, 8, 0, 8, true);
        girl.AddComponent<Collider>().size = new Vector3(0.5f, 1.8f, 0.5f);
        GirlAnim her = girl.AddComponent<GirlAnim>();
        waypoint mover = girl.AddComponent<waypoint>();
        mover.waypoint_parent = Make("path", null, 0, 0, 0);
        // Four corner points of a rectangle spanning x -20 to 8 and z -20 to 30, made as children
        // of path in this order, starting at (8, -20).
        foreach (float[] p in new[] { new[] { 8f, -20 }, new[] { -20f, -20 }, new[] { -20f, 30 }, new[] { 8f, 30 } })
            Make("point", mover.waypoint_parent, p[0], 0, p[1]);
        mover.speed = 1;
        mover.loop = true;
        // Disabled, so Step runs neither its Start nor its Update until it is enabled; Awake still
        // runs, because Step's Awake pass does not check enabled.
        mover.enabled = false;
        // Three trigger zones with no script, told apart only by their tags.
        Zone("desk zone", "Type", 8, -4);
        Zone("think zone", "Think", -14, -12);
        Zone("cartoons zone", "Cartoons", -8, 24);
        her.anim = girl.AddComponent<Animator>();
        her.insan = banda.transform;
        her.target = Make("desk", null, 1.32f, 0, 1).transform;
        her.cartoon_screen = Make("cartoon screen", null, -8, 1, 28).transform;
        her.banda = banda;
        her.walk = new AudioClip();
        her.take = new AudioClip();
        her.mycol = girl;
        her.chair = Make("chair", null, 8, 0, 8.5f);
        her.chair.AddComponent<Move>();
        her.bedchair = Make("bedchair", null, 1.32f, 0, -0.5f);
        her.bedchair.AddComponent<bed_chair>();
        her.think = Make("think", null, -14, 1, -12, true);
        her.think.AddComponent<Think>();
        her.write = Make("write", null, 1.32f, 1, 0.8f, true);
        her.write.AddComponent<Type>();
        her.pillow = Make("pillow", null, 1.5f, 0.5f, -1.5f, true);
        her.pillow.AddComponent<tom>();
        // The TV object is named tom, like its component. Its sound is started here, so the first
        // Status already lists tom; the pillow's tom is silent.
        GameObject tv = Make("tom", null, -8, 1, 28, true);
        tv.AddComponent<tom>();
        tv.GetComponent<AudioSource>().Play();
        (pause.girl, pause.tom) = (girl, tv);

        switcher modes = Make("switcher", null, 0, 0, 0).AddComponent<switcher>();
        (modes.insan, modes.autoinsan, modes.girl) = (banda, Make("rider", null, 0, 0, -10), girl);
        Make("dino", null, 0, 0, 100).AddComponent<move_dino_seedha>();
        height_factor body = Make("body", null, 0, -0.75f, 0).AddComponent<height_factor>();
        (body.banda, body.cameras) = (banda, cam);
        Make("intro", null, 0, 0, 0).AddComponent<AutoDestroy>().time = 3;
        GameObject fade = Make("fade", null, 0, 0, 0);
        // The fade texture starts fully opaque white.
        fade.AddComponent<GUITexture>().color = new Color(1, 1, 1, 1);
        fade.AddComponent<FadeOutTex>();
    }
}
