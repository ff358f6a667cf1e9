// Stand-in for the outside image-effect script SpriteLightKitImageEffect (not the script): only enabled is used.
using UnityEngine;

namespace Prime31
{
	public class SpriteLightKitImageEffect : MonoBehaviour { }
}
