// Does Unity's part for the game: loads the scene, then passes on the typed commands until the end
// of input or "quit", drawing what the camera shows after each.
using System;

var scene = new GameScene();
Console.WriteLine(scene.Picture());
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
{
    scene.Command(line);
    Console.WriteLine(scene.Picture());
}
