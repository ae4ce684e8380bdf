using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a fresh start of the game on a desktop: nothing saved, time running,
/// scenes built by the host and driven by its commands.</summary>
public abstract class Scene
{
	readonly StringWriter log = new StringWriter();

	protected Scene()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.quit = false;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		Engine.loader = Scenes.Build;
		Console.SetOut(log);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	protected void Click(params string[] buttons)
	{
		foreach (string button in buttons)
			Host.Run("send " + button + " OnMouseUp");
	}

	protected string Log => log.ToString();
	protected GameObject Obj(string name) => Engine.objects.First(g => g.name == name);
	protected T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
	protected string Text(string name) => Get<GUIText>(name).text;
	protected string Texture(string name) => Get<GUITexture>(name).texture.name;
	protected bool Live(string name) => Engine.objects.Any(g => g.name == name && g.live);
}
