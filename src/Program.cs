using System;

internal static class Program
{
	/// <summary>
	/// Windows Forms needs the main thread in a single-threaded apartment.
	/// </summary>
	[STAThread]
	public static int Main(string[] args)
	{
		// Exit code comes straight from AppStart.Run.
		return AppStart.Run(args);
	}
}
