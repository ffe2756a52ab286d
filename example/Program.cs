// Starts the game as its host would: loads the title scene, then clicks the buttons named on standard input,
// one a line, and prints the screen after each, until the input ends or the game quits.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("MainMenuScene");
Scenes.Run();
Console.Write(Scenes.Screen());
string line;
while (!Host.Quitting && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line == "")
        continue;
    Console.WriteLine("> " + line);
    if (!Scenes.Command(line))
        Console.WriteLine("Nothing called \"" + line + "\" can be clicked now.");
    Console.Write(Host.Quitting ? "The game has quit.\n" : Scenes.Screen());
}
