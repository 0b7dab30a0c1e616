// Plays the engine's part: builds the gameplay scene, sends its messages and turns moves into input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    public static GamePlayManager manager;
    public static GamePlayUIController ui;

    public static void Main(string[] args)
    {
        // Arguments are the level, the vehicle and an optional platform name. Without the third
        // argument the platform is enum value 0, LinuxPlayer.
        Play(int.Parse(args[0]), int.Parse(args[1]), args.Length > 2 ? Enum.Parse<RuntimePlatform>(args[2]) : 0);
        // Each input line is one move. After each move the timer, menus, volume and result prefs
        // are printed, until input ends.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Move(line);
            var time = ui.timeText;
            Console.WriteLine($"time '{time.text}' {time.color} scale {time.transform.localScale}; pause menu {ui.pause_Menu.activeSelf}; loading {ui.loading.activeSelf}; volume {AudioListener.volume}; GameOver '{PlayerPrefs.GetString("GameOver")}' Earning {PlayerPrefs.GetInt("Earning")} Time {PlayerPrefs.GetFloat("Time")}");
        }
    }

    // As the menus do.
    public static void Play(int level, int vehicle, RuntimePlatform platform)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Vehicle", vehicle);
        Application.platform = platform;
        // The handler is assigned rather than added, so repeated Play calls keep one handler. Here
        // it runs inside LoadScene.
        SceneManager.sceneLoaded = SceneLoaded;
        SceneManager.LoadScene(1);
    }

    static void SceneLoaded(Scene scene)
    {
        Console.WriteLine($"Loaded {scene}");
        if (scene.buildIndex != 1) return;
        manager = new GameObject().AddComponent<GamePlayManager>();
        // Each holder gets ten points: point i sits at x 10i with rotation y i/10. Spawn points
        // are on z 0 and parking points on z 50.
        manager.spawn_Points_Holder = Holder(0);
        manager.parking_Points_Holder = Holder(50);
        // The vehicles are created inactive, each with a HurdleDetectorScript to receive hits. The
        // printout after Start names whichever one is active by then.
        manager.vehicleList = Enumerable.Range(0, 3).Select(i => Inactive().AddComponent<HurdleDetectorScript>().transform).ToArray();
        ui = new GameObject().AddComponent<GamePlayUIController>();
        ui.pause_Menu = Inactive();
        ui.loading = Inactive();
        ui.controls = new GameObject();
        ui.timeText = new GameObject().AddComponent<Text>();
        // Every active object gets Awake before any object gets Start. Inactive vehicles and menus
        // get neither.
        Send("Awake");
        Send("Start");
        var active = Vehicle();
        // IndexOf plus one gives the 1-based vehicle number, or 0 when no vehicle is active.
        Console.WriteLine($"Vehicle {Array.IndexOf(manager.vehicleList, active) + 1} active at {active?.position} {active?.rotation}; spawn: {Active(manager.spawn_Points_Holder)}; parking: {Active(manager.parking_Points_Holder)}; controller: {RCC_Settings.instance.controllerType}");
    }

    static GameObject Holder(float z)
    {
        var holder = new GameObject();
        for (int i = 0; i < 10; i++)
        {
            var point = new GameObject().transform;
            point.position = new Vector3(i * 10, 0, z);
            point.rotation = new Quaternion(0, i / 10f, 0, 1);
            point.SetParent(holder.transform);
        }
        return holder;
    }

    static GameObject Inactive()
    {
        var inactive = new GameObject();
        inactive.SetActive(false);
        return inactive;
    }

    /// <summary>
    /// Returns the 1-based numbers of the holder's first ten active children. For example, if only
    /// child 3 is active the result is "4".
    /// </summary>
    public static string Active(GameObject holder) => string.Join(",", Enumerable.Range(1, 10).Where(i => holder.transform.GetChild(i - 1).gameObject.activeSelf));

    public static Transform Vehicle() => manager.vehicleList.FirstOrDefault(v => v.gameObject.activeSelf);

    // As the engine does.
    static void Send(string message)
    {
        // Iterates over a copy because a handler may load a scene, which clears the list and can
        // fill it with new objects.
        foreach (var gameObject in SceneManager.objects.ToList())
            if (gameObject.activeSelf) gameObject.SendMessage(message);
    }

    /// <summary>
    /// Unknown first words are ignored. For example, "frames 2 128.85" sends Update twice with a
    /// deltaTime of 128.85.
    /// </summary>
    public static void Move(string line)
    {
        var words = line.Split(' ');
        switch (words[0])
        {
            case "frames":
                Time.deltaTime = float.Parse(words[2]);
                for (int i = 0; i < int.Parse(words[1]); i++) Send("Update");
                break;
            case "pause": Send("PauseFunction"); break;
            case "resume": Send("ResumeFunction"); break;
            case "restart": Send("Restart"); break;
            case "menu": Send("MenuFunction"); break;
            case "hit":
                // The obstacle takes its tag from the second word, as in "hit Hurdle". It joins
                // the scene list, so later messages reach it too.
                var obstacle = new GameObject { tag = words[1] }.AddComponent<Collider>();
                Vehicle()?.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = obstacle });
                break;
            // As the parking point's trigger does.
            case "park": ui.isGameCompleted = true; break;
        }
    }
}
