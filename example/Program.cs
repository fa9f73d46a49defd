// The start: runs the game with Host doing Unity's part, and reads one command a line from standard input.
new Host().Run(System.Console.In);
