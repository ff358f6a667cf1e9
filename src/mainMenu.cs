/*
 * Toggles the in-game pause: PAUSESWITCH flips gamePause, blocks or restores player movement, then
 * waits 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class mainMenu : MonoBehaviour {

	public bool gamePause;

	public GUIStyle menuFont;

	public Rect rect = new Rect(160,64,384, 384);

	private float actHealthPercent;
	private float hpBarLength;
	public GAMEMENUSTATE menuState;

	/// <summary>
	/// As an iterator, its body runs only when started with StartCoroutine or stepped by hand.
	/// </summary>
	public IEnumerator PAUSESWITCH()
	{
		if(gamePause)
		{
			gamePause = false;
			// This is read before menuState is reset to NEUTRAL below, so it stores the closing
			// menu's state value minus one.
			GameManager.Instance.menuOption = (int)menuState-1;
			
				battleEngine.Instance.textureMNG.SelectX = 0; battleEngine.Instance.textureMNG.SelectY = 0; battleEngine.Instance.textureMNG.SelectZ = -1;
				menuState = GAMEMENUSTATE.NEUTRAL;
			print("ASdasdw2123");
			GameManager.Instance.player.abletoMove = true;
		}
		else
		{
			gamePause = true;
			print("asdsd1231231234124124");
			GameManager.Instance.player.abletoMove = false;

		}
      yield return new WaitForSeconds(0.1f);
	}

	void Start () {
		menuState = GAMEMENUSTATE.NEUTRAL;
	}

}
