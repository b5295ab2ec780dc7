// The game's start: does the engine's part (see Host) on commands typed one a line.
using System;
using UnityEngine;

if (args.Length > 0)
	Screen.width = int.Parse (args[0]);
Host.Start ();
Host.Show ();
for (string line; (line = Console.ReadLine ()) != null;) {
	Host.Run (line);
	Host.Show ();
}
