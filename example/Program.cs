using System;
using UnityEngine;

// registers the scenes and runs the player on the scene named on the command line
Scenes.Register();
Engine.Run(args.Length > 0 ? args[0] : "HomeScene", Console.In, Console.Out);
