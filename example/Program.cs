// Starts the host in the first scene and reads one command a line until the input ends or the game quits.
using System;

public static class Program {
	public static void Main() {
		Host host = new Host();
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) host.Run(line);
	}
}
