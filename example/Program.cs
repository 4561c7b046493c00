// The start: does the host's part as a Unity player would. It builds the demo scene, draws the
// gizmos once in an editor pass, then runs one frame for each line read from standard input and
// prints what the frame changed.
using System;

static class Program
{
	static void Main()
	{
		Host host = new Host();
		host.DrawGizmos();
		Console.WriteLine("editor:");
		foreach (string entry in host.Log)
		{
			Console.WriteLine("  " + entry);
		}
		string line;
		for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
		{
			host.Frame(line);
			Console.WriteLine("frame " + frame + ":");
			Console.WriteLine(host.Report());
		}
	}
}
