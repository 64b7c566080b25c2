// The start: plays Unity's part from the console. One command a line on standard input.
using System;

public static class Program
{
	public static void Main()
	{
		Player.Start();
		string strLine;
		while ((strLine = Console.ReadLine()) != null && Player.Do(strLine)) {}
	}
}
