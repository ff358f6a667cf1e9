// Stand-in for the Unity engine (not the engine): application, screen, time, log, settings, attributes,
// scenes and the UI namespaces that src names.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in-data");

		// A writable folder; the host or a test may point it elsewhere.
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static int targetFrameRate { get; set; } = -1;

		public static void Quit() { EngineLoop.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;

		public static bool fullScreen { get; set; }
	}

	public static class Time
	{
		public static float time { get { return (float)EngineLoop.time; } }

		public static float deltaTime { get { return EngineLoop.FrameSeconds; } }
	}

	// The log goes to standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

namespace UnityEngine.SceneManagement
{
	// The stand-in has one scene; loading it again rebuilds it through EngineLoop.SceneBuilder at the end of the frame.
	public struct Scene
	{
		public string name { get { return "main"; } }

		public int buildIndex { get { return 0; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }

		public static void LoadScene(string sceneName) { EngineLoop.loadPending = true; }

		public static void LoadScene(int sceneBuildIndex) { EngineLoop.loadPending = true; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	// Named in a using directive of src; nothing in it is called.
	internal static class Namespace { }
}
