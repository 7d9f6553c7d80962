// Plays the engine's part: builds the scene, runs the scripts and feeds them input from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Example
{
    /// <summary>
    /// The head is made a child of the player below, so its facing is the player's rotation
    /// followed by its own.
    /// </summary>
    public readonly GameObject player = new GameObject("Player"), head = new GameObject("Head"), door = new GameObject("Door");

    public Example(string sceneName, bool add)
    {
        // Single mode clears the static scene list, so every new Example starts with only
        // "Example" open, even when an earlier instance loaded scenes.
        SceneManager.LoadScene("Example", LoadSceneMode.Single);
        CharacterController controller = player.AddComponent<CharacterController>();
        player.AddComponent<Movement>();
        player.AddComponent<SmoothMouseLook>();
        head.AddComponent<Camera>();
        head.transform.SetParent(player.transform);
        BindToTrigger trigger = door.AddComponent<BindToTrigger>();
        SceneSwitch sceneSwitch = door.AddComponent<SceneSwitch>();
        sceneSwitch.SceneName = sceneName;

        // As in the engine, every object gets Awake before any object gets Start; the trigger
        // listener is attached between the two passes.
        GameObject[] all = { player, head, door };
        foreach (GameObject o in all)
            o.SendMessage("Awake");
        // With add, each player entry calls Add; otherwise it calls Switch with the player's
        // controller.
        if (add)
            trigger.Event.AddListener(sceneSwitch.Add);
        else
            trigger.Event.AddListener(() => sceneSwitch.Switch(controller));
        foreach (GameObject o in all)
            o.SendMessage("Start");
    }

    public void Run(string line)
    {
        // Splitting at the last space lets names contain spaces: "Mouse X 1" gives name "Mouse X"
        // and value "1". A line with no space makes Substring throw.
        int space = line.LastIndexOf(' ');
        string name = line.Substring(0, space), value = line.Substring(space + 1);
        if (name == "step" || name == "frame")
        {
            Vector3 forward = new Vector3(0, 0, 1);
            // "step N" sends FixedUpdate N times and "frame N" sends Update N times, then one line
            // reports position and both facings.
            for (int i = int.Parse(value); i > 0; i--)
                player.SendMessage(name == "step" ? "FixedUpdate" : "Update");
            Console.WriteLine("position {0} body {1} head {2}", player.transform.position,
                player.transform.TransformDirection(forward), head.transform.TransformDirection(forward));
        }
        else if (name == "enter")
        {
            // "Player" passes the player's CharacterController, which is a Collider; any other
            // name passes a plain Collider on a new object.
            door.SendMessage("OnTriggerEnter", value == "Player" ? player.transform.GetComponent<Collider>() : new GameObject(value).AddComponent<Collider>());
            Console.WriteLine("open scenes: " + string.Join(", ", SceneManager.openScenes));
        }
        else
            Input.Set(name, float.Parse(value, CultureInfo.InvariantCulture));
    }

    static void Main(string[] args)
    {
        // args[0] is the scene to load; a second argument "add" picks additive loading.
        Example example = new Example(args[0], args.Length > 1 && args[1] == "add");
        Console.WriteLine("cursor {0}, visible {1}", Cursor.lockState, Cursor.visible);
        for (string line; (line = Console.ReadLine()) != null;)
            example.Run(line);
    }
}
