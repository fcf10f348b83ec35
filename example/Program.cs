/*
 * Hands both level builders to Player, then runs it on standard input.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Player.Start(Levels.Level0, Levels.Level1);
		Player.Run(Console.In);
	}
}
