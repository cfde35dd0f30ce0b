// Plays the game's levels from commands typed one a line, until the input ends.
using System;

Player.Start();
string line;
while ((line = Console.ReadLine()) != null)
	Player.Run(line, Console.Out, Console.Error);
