using System;

// The game's start: the console plays the engine's part (see Runner).
Runner.Run(Console.In, Console.Out);
