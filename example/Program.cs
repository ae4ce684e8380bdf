// The host's part, as Unity's player does it: builds the scenes and runs them frame by frame, with
// the input typed on standard input, one command a line (README.md lists them).
using System;
using UnityEngine;

Engine.loader = Scenes.Build;
Host.Run("load mainmenu");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
	Host.Run(line);
