using System.Reflection;
using UnityEngine;

// The engine runs one scene at a time, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes the way Unity's inspector wires them: objects, components, public fields set and
/// blank placeholder textures.
/// </summary>
static class Scene
{
	// A new scene on a device that has never run the game.
	public static void New(int width = 1024, int height = 768, string level = "")
	{
		PlayerPrefs.DeleteAll();
		Host.NewScene(width, height, level);
	}

	// A component on its own object, its textures and texture arrays filled with blanks.
	public static T Add<T>(string name = null) where T : Component, new()
	{
		T component = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
		Blank(component);
		return component;
	}

	public static T On<T>(GameObject go) where T : Component, new()
	{
		T component = go.AddComponent<T>();
		Blank(component);
		return component;
	}

	public static void Blank(Component component, int arrayLength = 80)
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(Texture) && f.GetValue(component) == null)
				f.SetValue(component, new Texture { name = f.Name });
			else if (f.FieldType == typeof(Texture[]) && ((Texture[])f.GetValue(component)).Length == 0)
			{
				Texture[] blanks = new Texture[arrayLength];
				for (int i = 0; i < arrayLength; i++) blanks[i] = new Texture { name = f.Name + i };
				f.SetValue(component, blanks);
			}
		}
	}

	public static GameObject At(string name, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static bool Drew(Texture texture)
	{
		return Host.guiCalls.Exists(call => call.texture == texture);
	}

	public static bool Wrote(string text)
	{
		return Host.guiCalls.Exists(call => call.text != null && call.text.Contains(text));
	}

	// A tap at GUI coordinates (y down from the top), pressed in one frame and released in the next.
	public static void TapGui(float x, float y)
	{
		Host.Tap(x, Screen.height - y);
	}

	// Frames of 0.05 s until a level is asked for, or the limit.
	public static string RunUntilLoad(int limit = 400)
	{
		for (int i = 0; i < limit && Host.levelsLoaded.Count == 0; i++) Host.Frame(0.05f);
		return Host.levelsLoaded.Count > 0 ? Host.levelsLoaded[0] : null;
	}
}
