/*
 * Per-tile component holding ID, state and tag; alpha half-fades its windowlight child sprite.
 */
using UnityEngine;

public class tileData : MonoBehaviour 
{
	public int ID;
	public int state;
	public int tag;
	public void alpha()
    {
		transform.Find("windowlight").gameObject.GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, .5f);
    }
}
