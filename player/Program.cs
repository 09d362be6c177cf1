using System;

// The start: does the host's part for the game's scripts. It loads the scene, then reads typed commands, one a line, until
// the end of input.
public static class Program
{
	public static void Main()
	{
		Commands.paced = true;
		Scene.Load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Commands.Run(line);
		}
	}
}
