// Starts the game on the engine stand-in at "Main Menu", then runs the commands read from standard
// input, one a line, until it ends.
Scenes.Begin();
for (string line; (line = System.Console.ReadLine()) != null;) Scenes.Command(line);
