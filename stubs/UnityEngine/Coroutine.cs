// Stand-in for the Unity engine (not the engine): the things a coroutine can yield.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int readyFrame;
		internal double readyTime;
		internal Coroutine waitingOn;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Resumes in the next frame (the stand-in has no separate physics step).
	public sealed class WaitForFixedUpdate : YieldInstruction { }
}
