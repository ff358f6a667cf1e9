// Stand-in for the outside image-effect script PaletteSwap (not the script): keeps the colours set on it.
using UnityEngine;

public class PaletteSwap : MonoBehaviour
{
	public Color In0, In1, In2, In3;
	public Color Out0, Out1, Out2, Out3;
}
