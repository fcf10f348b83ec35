using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh run of the program: the scripts' static fields as at start, cleared
// PlayerPrefs, an empty world, and what the program prints collected in Output.
public abstract class World : IDisposable
{
	protected readonly StringWriter Output = new StringWriter();
	readonly TextWriter mConsole = Console.Out;

	protected World()
	{
		ResetStatics();
		PlayerPrefs.DeleteAll();
		Console.SetOut(Output);
		Player.Start();
	}

	static void ResetStatics()
	{
		foreach (Type type in typeof(RT_DataHandler).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
	}

	// Starts the program as the start command does (saved state kept), and lets the menu come up.
	protected static void Launch()
	{
		ResetStatics();
		Player.Start(Levels.Level0, Levels.Level1);
		Player.Command("wait 1");
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Command(command);
	}

	protected string[] Show()
	{
		int start = Output.ToString().Length;
		Player.Command("show");
		return Output.ToString().Substring(start).Replace("\r", "").Split('\n');
	}

	public void Dispose()
	{
		Console.SetOut(mConsole);
		Assert.Equal(0, Player.Errors);
	}

	protected static void Frames(int count)
	{
		Player.Command("wait " + (count / 60f).ToString(CultureInfo.InvariantCulture));
	}

	protected static T Add<T>(string name, bool active = true) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go.AddComponent<T>();
	}

	protected int Count(string text)
	{
		return Output.ToString().Split('\n').Count(line => line.TrimEnd('\r') == text);
	}
}
