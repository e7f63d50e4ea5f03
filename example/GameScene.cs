// Stands in for Unity's scene, its loader and its frame loop: builds the game's scene in code, starts
// each component once, passes clicks on, and draws what the camera shows as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class GameScene
{
    public readonly GameObject mainCamera;
    public readonly MainGame mainGame;
    public readonly StartCubeHelper startCube;
    readonly StartGameButton nextButton;
    readonly CameraButton cameraButton;
    readonly SoundButton soundButton;
    readonly HashSet<Component> started = new HashSet<Component>();

    public GameScene()
    {
        GameObject.sceneObjects.Clear();
        mainCamera = new GameObject("Main Camera");
        mainCamera.transform.position = new Vector3(0f, 10f, 0.17f);
        mainCamera.transform.Rotate(Vector3.right, 90.69501f, Space.World);

        // In the order GameboardHolder's getColor documents.
        var colors = new List<ColorSO>();
        foreach (string colorName in new[] { "Blue", "Green", "Red", "White", "Yellow", "Empty" })
        {
            colors.Add(new ColorSO { name = colorName, shortName = colorName[0], brickMaterial = new Material { name = colorName } });
        }

        var game = new GameObject("Game");
        mainGame = game.AddComponent<MainGame>();
        Serialize(game.AddComponent<GameboardHolder>(), "colors", colors);
        mainGame.audioSource = game.AddComponent<AudioSource>();
        mainGame.soundClips = new[] { "solved", "move", "invalid", "music" }.Select(clipName => new AudioClip { name = clipName }).ToArray();
        Serialize(mainGame, "holderPrefab", Prefab("holder", false));
        Serialize(mainGame, "solutionHolderPrefab", Prefab("solution holder", false));
        Serialize(mainGame, "brickPrefab", Prefab("brick", true));
        Serialize(mainGame, "starPrefab", Prefab("star", true));
        Serialize(mainGame, "solutionBrickPrefab", Prefab("solution brick", false));
        foreach (ColorSO color in colors.Take(5))
        {
            Serialize(mainGame, color.name.ToLower() + "BrickMaterial", color.brickMaterial);
        }

        var cube = new GameObject("Start Cube");
        cube.AddComponent<Renderer>();
        startCube = cube.AddComponent<StartCubeHelper>();
        Serialize(startCube, "mainGame", mainGame);
        nextButton = new GameObject("Next Level Button").AddComponent<StartGameButton>();
        nextButton.Init(mainGame);
        cameraButton = new GameObject("Camera Button").AddComponent<CameraButton>();
        soundButton = new GameObject("Sound Button").AddComponent<SoundButton>();
        Serialize(soundButton, "mainGame", mainGame);
        StartNewComponents();
    }

    static IEnumerable<GameObject> Shown => GameObject.sceneObjects.Where(o => o.activeSelf);

    /// <summary>
    /// Sets a serialized field as Unity's loader does from the scene file.
    /// </summary>
    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Prefab(string name, bool brick)
    {
        var prefab = new GameObject(name, isPrefab: true);
        prefab.AddComponent<Renderer>();
        if (brick)
        {
            prefab.AddComponent<BrixController>();
            prefab.AddComponent<BrixGridPos>();
        }
        return prefab;
    }

    /// <summary>
    /// Calls Start once on each component of the shown objects, as Unity does before their first
    /// frame.
    /// </summary>
    void StartNewComponents()
    {
        foreach (MonoBehaviour behaviour in Shown.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            if (started.Add(behaviour))
            {
                behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
            }
        }
    }

    /// <summary>
    /// Carries out one typed command; an exception from a script is printed, as Unity's console
    /// does, and the game goes on.
    /// </summary>
    public void Command(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "start" when startCube.gameObject.activeSelf:
                    startCube.OnMouseDown();
                    break;
                case "start":
                    Console.WriteLine("Nothing to click there");
                    break;
                case "click" when words.Length == 3 && int.TryParse(words[1], out int line) && int.TryParse(words[2], out int pos):
                    Click(line, pos);
                    break;
                case "next":
                    nextButton.ClickButton();
                    break;
                case "camera":
                    cameraButton.ClickButton();
                    break;
                case "sound":
                    soundButton.ClickButton();
                    break;
                default:
                    Console.WriteLine("Commands: start, click LINE POS (from 1, line 1 at the bottom), next, camera, sound, quit");
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
        StartNewComponents();
    }

    /// <summary>
    /// Picks the brick drawn on that cell, as Unity's mouse picking would.
    /// </summary>
    void Click(int line, int pos)
    {
        var board = mainGame.GetComponent<GameboardHolder>();
        float x = pos - 1 + board.getXOffset();
        float z = line - 1 + board.getZOffset();
        BrixController brick = Shown.Select(o => o.GetComponent<BrixController>()).FirstOrDefault(b => b != null
            && Math.Abs(b.transform.position.x - x) < 0.01f && Math.Abs(b.transform.position.z - z) < 0.01f);
        if (brick == null)
        {
            Console.WriteLine("Nothing to click there");
        }
        else
        {
            brick.OnMouseDown();
        }
    }

    /// <summary>
    /// What the camera shows, seen from above: each shown object with a Renderer at its x and z to
    /// the nearest half unit, as its material's first letter or '.', the higher one winning a spot.
    /// </summary>
    public string Picture()
    {
        Vector3 eye = mainCamera.transform.position;
        Quaternion turn = mainCamera.transform.rotation;
        // The game turns the camera about X alone, so its tilt is the angle of its rotation.
        double tilt = 2 * Math.Atan2(turn.x, turn.w) * 180 / Math.PI;
        var text = new StringBuilder($"camera at ({eye.x}, {eye.y}, {eye.z}), tilted {tilt:0.##} degrees about X\n");
        var spots = new Dictionary<(int x, int z), (float y, char letter)>();
        foreach (GameObject shown in Shown)
        {
            Renderer renderer = shown.GetComponent<Renderer>();
            Vector3 at = shown.transform.position;
            var spot = ((int)Math.Round(at.x * 2), (int)Math.Round(at.z * 2));
            if (renderer != null && (!spots.TryGetValue(spot, out var below) || below.y < at.y))
            {
                spots[spot] = (at.y, renderer.material == null ? '.' : renderer.material.name[0]);
            }
        }
        if (spots.Count > 0)
        {
            int left = spots.Keys.Min(s => s.x), right = spots.Keys.Max(s => s.x);
            for (int z = spots.Keys.Max(s => s.z), bottom = spots.Keys.Min(s => s.z); z >= bottom; z--)
            {
                for (int x = left; x <= right; x++)
                {
                    text.Append(spots.TryGetValue((x, z), out var seen) ? seen.letter : ' ');
                }
                text.Append('\n');
            }
        }
        return text.ToString();
    }
}
