// Stand-in for the outside image-effect script SimpleBlit (not the script): keeps the material set on it.
using UnityEngine;

public class SimpleBlit : MonoBehaviour
{
	public Material TransitionMaterial;
}
