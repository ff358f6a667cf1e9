/*
 * Scales spell objects, switches the renderers of monster sprites and the battle background, and
 * reports whether the first queued command is not on the CPU side. battleAnimTest plays every
 * animation id from -2 to 36 for both sides, ten passes in all, waiting each time while
 * BATTLESPELLANIM is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class textureManagement : MonoBehaviour {

  // Battle Spell Animations
  void spellScale(float xscale, float yscale, int slot = 0) {
    // Z stays at 1, so only the sprite's width and height change.
    BattleSpells[slot].transform.localScale = new Vector3(xscale, yscale, 1);
  }
  void disableMonster(int slot = 0) {
    MonsterSprite[slot].GetComponent<SpriteRenderer>().enabled = false;
  }
  void enableMonster(int slot = 0) {
    MonsterSprite[slot].GetComponent<SpriteRenderer>().enabled = true;
  }
  void disableBG() {
    // The background is looked up by name on every call.
    GameObject.Find("battleBackground").GetComponent<SpriteRenderer>().enabled = false;
  }
  void enableBG() {
    GameObject.Find("battleBackground").GetComponent<SpriteRenderer>().enabled = true;
  }
  bool playerSide() {
    //this if statement can be changed to tailor whether animations occur
    if (!battleEngine.Instance.COMMANDS[0].cpuSide) {
      return true;
    } else {
      return false;
    }
  }

  public IEnumerator battleAnimTest() {
    for (int x = 0; x < 10; x++) {
      // The range -2 to 36 covers 39 ids per pass.
      for (int i = (-2); i < 37; i++) {
        print("TESTING ANIMATION: " + i);
        // The side is set on COMMANDS[0] because playerSide reads it there.
        battleEngine.Instance.COMMANDS[0].cpuSide = false;
        StartCoroutine(animateBattleSpell(i,0));
        // A short pause comes before polling; after that, the loop yields once per frame until the
        // flag clears.
        yield return new WaitForSeconds(0.05f);
        while (BATTLESPELLANIM) {
          yield return null;
        }
        // This replays the same id with the command marked as CPU side.
        battleEngine.Instance.COMMANDS[0].cpuSide = true;
        StartCoroutine(animateBattleSpell(i,0));
        yield return new WaitForSeconds(0.05f);
        while (BATTLESPELLANIM) {
          yield return null;
        }
        print("ANIMATION " + i + " COMPLETED");
        yield return new WaitForSeconds(0.125f);
      }
    }
    print("Test Complete");
    yield break;
  }

}
