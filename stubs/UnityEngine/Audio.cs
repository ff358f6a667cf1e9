// Stand-in for the Unity engine (not the engine): audio components keep their values; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		float lengthValue;

		// Only the length (samples over frequency) is kept; there is no sound data.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, lengthValue = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}

		public float length { get { return lengthValue; } }
	}

	// isPlaying is true from Play until Stop, or until a clip that does not loop has run its length
	// in simulated time.
	public class AudioSource : Behaviour
	{
		double playedAt = -1;

		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool loop { get; set; }

		public bool isPlaying
		{
			get
			{
				if (playedAt < 0 || clip == null) return false;
				return loop || EngineLoop.time < playedAt + clip.length;
			}
		}

		public void Play() { playedAt = EngineLoop.time; }

		public void Stop() { playedAt = -1; }
	}
}

namespace UnityEngine.Audio
{
	// Named in a using directive of src; nothing in it is called.
	internal static class Namespace { }
}
