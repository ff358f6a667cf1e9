/*
 * Slides pushable map objects one tile in the direction the player pushes, animating the object
 * and the player together. The ID picks one of three behaviours: a single object indexed by tag
 * (257, 273, 316), a pair from findMirrorNPC that moves in the same direction (258), or a pair
 * where the tagged object follows the push and its partner moves the opposite way (302). Each push
 * first updates the object's grid entry through transportNPC. It then walks the transforms in
 * eight 2-unit steps with dust puffs and a scraping sound, and advances the player's ppx/ppy only
 * at the end. Afterwards the code restores the effect volume, locks 273 objects, and waits out
 * objectIcyFloor when the landing cell reads 116. Last, it destroys the puffs, clears PUSHING and
 * abletoMove, and calls checkMapCondition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class mapEngine : MonoBehaviour
{
	/// <summary>
	/// A coroutine: each yield hands control back to Unity until the next frame or until the wait
	/// ends. ID selects the behaviour and direction selects one of four branches inside it. Any
	/// other ID, or a branch whose movement checks fail, leaves pushed false, so nothing moves and
	/// the player is released straight away.
	/// </summary>
	public IEnumerator PushMechanics(int ID, int tag, PlayerManager.ORIENTATION direction)
	{
		// A second start while a push is running exits at once without touching abletoMove, so the
		// running push keeps ownership of both flags until it clears them.
		if (this.PUSHING)
		{
			yield break;
		}
		// Both flags are set before the first yield, so another start in the same frame already
		// sees PUSHING and the player cannot walk during the push.
		this.PUSHING = true;
		this.player.abletoMove = false;
		// Holds up to four puff objects created mid-slide; slots that a branch never fills stay
		// null, and all four slots are passed to Destroy at the end.
		GameObject[] dust = new GameObject[4];
		yield return null;
		bool pushed = false;
		// Captured before any branch divides sound_volume by four, so the restore after the switch
		// returns to the level the player had, not the reduced one.
		int volume = SoundEngine.Instance.sound_volume;
		// In C#, a break inside the direction ifs leaves this whole switch, so at most one
		// direction branch runs and the later direction tests are skipped.
		switch (ID)
		{
		// These three IDs share the single-object logic; after the slide, only 273 also gets
		// revealCast and lockMovement.
		case 257:
		case 273:
		case 316:
		{
			// Here tag is used directly as an index into objNPC, while the code after the switch
			// looks the object up through getNPC(tag).
			GameObject boulder = this.objNPC[tag];
			// A push goes ahead only if the object allows the move and passesBorder is false for
			// its tile. The tile is column x/16 and row -y/16, since world y runs negative going
			// down; an object at (48, -80) is column 3, row 5. The last argument 0 to 3 follows
			// the order UP, DOWN, LEFT, RIGHT, the same numbering given to objectIcyFloor later.
			if (direction == PlayerManager.ORIENTATION.UP && boulder.GetComponent<NPC>().ableToMove("UP") && !this.passesBorder((int)(boulder.transform.position.x / 16f), (int)(boulder.transform.position.y / 16f * -1f), 0))
			{
				this.player.pushingAnim();
				// transportNPC gets the tile one step up: y/16 + 1, so world y of -80 gives -5 + 1
				// = -4, with the column unchanged.
				boulder.GetComponent<NPC>().transportNPC((int)(boulder.transform.position.y / 16f) + 1, (int)(boulder.transform.position.x / 16f));
				// The SpriteRenderer's transform is the object's own transform, so this -16 and
				// the loop's eight +2 steps cancel out; the object ends where transportNPC left
				// it, but on screen it slides there from the old tile.
				boulder.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, -16f);
				// The scroll is aimed at the player's destination tile before the slide, while ppy
				// itself is only advanced after the loop.
				this.player.customScroll(this.player.ppx, this.player.ppy + 1, 1f);
				// Sound effects drop to a quarter volume for the scraping. Integer division
				// truncates, so a sound_volume of 10 becomes 2 here; the volume from before the
				// push is put back at the end.
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				// Eight steps of 2 units cover one 16-unit tile, and eight waits of 0.125 s make
				// the push last one second; the object and the player move by the same amount each
				// step, so they stay together.
				for (int i = 0; i < 8; i++)
				{
					boulder.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 2f);
					this.player.transform.position += new Vector3(0f, 2f);
					// Puffs appear only once, on the seventh step, 12 units to either side of the
					// object and 4 below its position at that moment.
					if (i == 6)
					{
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(boulder.transform.position.x - 12f, boulder.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(boulder.transform.position.x + 12f, boulder.transform.position.y - 4f), Quaternion.identity);
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
					}
					// The scrape plays on steps 0, 2, 4 and 6, four times per push.
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				// Until this line the player's grid coordinate still names the old tile, so other
				// code reading ppy during the slide sees the starting cell.
				this.player.ppy++;
				pushed = true;
				// Leaves the switch, so the DOWN, LEFT and RIGHT tests below are not evaluated
				// after a successful UP push.
				break;
			}
			// Same sequence as UP, mirrored: the tile passed to transportNPC is y/16 - 1, the
			// pre-offset is +16, each step is -2, and passesBorder gets side 1.
			if (direction == PlayerManager.ORIENTATION.DOWN && boulder.GetComponent<NPC>().ableToMove("DOWN") && !this.passesBorder((int)(boulder.transform.position.x / 16f), (int)(boulder.transform.position.y / 16f * -1f), 1))
			{
				this.player.pushingAnim();
				// The child named "Player" is nudged 4 units toward the push for the whole slide
				// and moved back at the end, for a net change of zero; the UP branch has no nudge.
				this.player.transform.Find("Player").transform.position += new Vector3(0f, -4f);
				boulder.GetComponent<NPC>().transportNPC((int)(boulder.transform.position.y / 16f) - 1, (int)(boulder.transform.position.x / 16f));
				boulder.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 16f);
				this.player.customScroll(this.player.ppx, this.player.ppy - 1, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					boulder.GetComponent<SpriteRenderer>().transform.position -= new Vector3(0f, 2f);
					this.player.transform.position -= new Vector3(0f, 2f);
					if (i == 6)
					{
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(boulder.transform.position.x - 12f, boulder.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(boulder.transform.position.x + 12f, boulder.transform.position.y - 4f), Quaternion.identity);
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				// Undoes the 4-unit nudge on the child; without it the child would stay offset
				// from its parent after every downward push.
				this.player.transform.Find("Player").transform.position += new Vector3(0f, 4f);
				this.player.ppy--;
				pushed = true;
				break;
			}
			// Horizontal pushes change the column passed to transportNPC and keep the row; LEFT
			// uses passesBorder side 2.
			if (direction == PlayerManager.ORIENTATION.LEFT && boulder.GetComponent<NPC>().ableToMove("LEFT") && !this.passesBorder((int)(boulder.transform.position.x / 16f), (int)(boulder.transform.position.y / 16f * -1f), 2))
			{
				this.player.pushingAnim();
				this.player.transform.Find("Player").transform.position -= new Vector3(4f, 0f);
				boulder.GetComponent<NPC>().transportNPC((int)(boulder.transform.position.y / 16f), (int)(boulder.transform.position.x / 16f) - 1);
				boulder.GetComponent<SpriteRenderer>().transform.position += new Vector3(16f, 0f);
				this.player.customScroll(this.player.ppx - 1, this.player.ppy, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					boulder.GetComponent<SpriteRenderer>().transform.position -= new Vector3(2f, 0f);
					this.player.transform.position -= new Vector3(2f, 0f);
					// A left push makes only one puff, on the right (+12) side, mirrored with
					// flipX; dust[0] stays null.
					if (i == 6)
					{
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(boulder.transform.position.x + 12f, boulder.transform.position.y - 4f), Quaternion.identity);
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position += new Vector3(4f, 0f);
				this.player.ppx--;
				pushed = true;
				break;
			}
			// RIGHT uses side 3 and the opposite signs of LEFT throughout.
			if (direction == PlayerManager.ORIENTATION.RIGHT && boulder.GetComponent<NPC>().ableToMove("RIGHT") && !this.passesBorder((int)(boulder.transform.position.x / 16f), (int)(boulder.transform.position.y / 16f * -1f), 3))
			{
				this.player.pushingAnim();
				this.player.transform.Find("Player").transform.position += new Vector3(4f, 0f);
				boulder.GetComponent<NPC>().transportNPC((int)(boulder.transform.position.y / 16f), (int)(boulder.transform.position.x / 16f) + 1);
				boulder.GetComponent<SpriteRenderer>().transform.position -= new Vector3(16f, 0f);
				this.player.customScroll(this.player.ppx + 1, this.player.ppy, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					boulder.GetComponent<SpriteRenderer>().transform.position += new Vector3(2f, 0f);
					this.player.transform.position += new Vector3(2f, 0f);
					// A right push makes one puff, on the left (-12) side, unflipped; dust[1]
					// stays null.
					if (i == 6)
					{
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(boulder.transform.position.x - 12f, boulder.transform.position.y - 4f), Quaternion.identity);
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position -= new Vector3(4f, 0f);
				this.player.ppx++;
				pushed = true;
				break;
			}
			// Reached when the direction matched no branch or its checks failed; pushed stays
			// false.
			break;
		}
		// Both objects come from findMirrorNPC, and only its first two entries are used; tag does
		// not matter here, because both objects always move in the pushed direction.
		case 258:
		{
			List<int> list = mapEngine.Instance.findMirrorNPC(258);
			GameObject magicBoulder1 = this.objNPC[list[0]];
			GameObject magicBoulder2 = this.objNPC[list[1]];
			// Both objects must allow the move; this case does not call passesBorder.
			if (direction == PlayerManager.ORIENTATION.UP && magicBoulder1.GetComponent<NPC>().ableToMove("UP") && magicBoulder2.GetComponent<NPC>().ableToMove("UP"))
			{
				this.player.pushingAnim();
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f) + 1, (int)(magicBoulder1.transform.position.x / 16f));
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, -16f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f) + 1, (int)(magicBoulder2.transform.position.x / 16f));
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, -16f);
				this.player.customScroll(this.player.ppx, this.player.ppy + 1, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 2f);
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 2f);
					this.player.transform.position += new Vector3(0f, 2f);
					if (i == 6)
					{
						// Four puffs, one on each side of each object; the right-hand ones (1 and
						// 3) are flipped.
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x - 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x + 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[2] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x - 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[3] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x + 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
						dust[3].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.ppy++;
				pushed = true;
				break;
			}
			// Same as UP with the signs reversed for both objects; the child nudge comes after
			// both transportNPC calls, but the result is the same because the nudge does not touch
			// the objects.
			if (direction == PlayerManager.ORIENTATION.DOWN && magicBoulder1.GetComponent<NPC>().ableToMove("DOWN") && magicBoulder2.GetComponent<NPC>().ableToMove("DOWN"))
			{
				this.player.pushingAnim();
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f) - 1, (int)(magicBoulder1.transform.position.x / 16f));
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 16f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f) - 1, (int)(magicBoulder2.transform.position.x / 16f));
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 16f);
				this.player.transform.Find("Player").transform.position += new Vector3(0f, -4f);
				this.player.customScroll(this.player.ppx, this.player.ppy - 1, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position -= new Vector3(0f, 2f);
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position -= new Vector3(0f, 2f);
					this.player.transform.position -= new Vector3(0f, 2f);
					if (i == 6)
					{
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x - 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x + 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[2] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x - 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[3] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x + 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
						dust[3].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position += new Vector3(0f, 4f);
				this.player.ppy--;
				pushed = true;
				break;
			}
			// Moves both objects one column left, with the same 2-unit steps as the single-object
			// case.
			if (direction == PlayerManager.ORIENTATION.LEFT && magicBoulder1.GetComponent<NPC>().ableToMove("LEFT") && magicBoulder2.GetComponent<NPC>().ableToMove("LEFT"))
			{
				this.player.pushingAnim();
				this.player.transform.Find("Player").transform.position -= new Vector3(4f, 0f);
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f), (int)(magicBoulder1.transform.position.x / 16f) - 1);
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(16f, 0f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f), (int)(magicBoulder2.transform.position.x / 16f) - 1);
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(16f, 0f);
				this.player.customScroll(this.player.ppx - 1, this.player.ppy, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position -= new Vector3(2f, 0f);
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position -= new Vector3(2f, 0f);
					this.player.transform.position -= new Vector3(2f, 0f);
					if (i == 6)
					{
						// Each object gets one puff on its right (+12) side; both are flipped and
						// dust slots 2 and 3 stay null.
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x + 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x + 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[0].GetComponent<SpriteRenderer>().flipX = true;
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position += new Vector3(4f, 0f);
				this.player.ppx--;
				pushed = true;
				break;
			}
			// Mirror of LEFT: the column passed to transportNPC rises by one, and each object gets
			// one unflipped puff on its left side.
			if (direction == PlayerManager.ORIENTATION.RIGHT && magicBoulder1.GetComponent<NPC>().ableToMove("RIGHT") && magicBoulder2.GetComponent<NPC>().ableToMove("RIGHT"))
			{
				this.player.pushingAnim();
				this.player.transform.Find("Player").transform.position += new Vector3(4f, 0f);
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f), (int)(magicBoulder1.transform.position.x / 16f) + 1);
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position -= new Vector3(16f, 0f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f), (int)(magicBoulder2.transform.position.x / 16f) + 1);
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position -= new Vector3(16f, 0f);
				this.player.customScroll(this.player.ppx + 1, this.player.ppy, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(2f, 0f);
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(2f, 0f);
					this.player.transform.position += new Vector3(2f, 0f);
					if (i == 6)
					{
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x - 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x - 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position -= new Vector3(4f, 0f);
				this.player.ppx++;
				pushed = true;
				break;
			}
			break;
		}
		// The pair from findMirrorNPC moves in opposite directions.
		case 302:
		{
			List<int> list = mapEngine.Instance.findMirrorNPC(302);
			GameObject magicBoulder1 = this.objNPC[list[0]];
			GameObject magicBoulder2 = this.objNPC[list[1]];
			// Swaps the pair so that magicBoulder1 is always the object whose NPC tag equals the
			// passed tag. For example, pushing UP on the second listed object sends that one up
			// and the first one down.
			if (magicBoulder1.GetComponent<NPC>().tag != tag)
			{
				magicBoulder1 = this.objNPC[list[1]];
				magicBoulder2 = this.objNPC[list[0]];
			}
			// Each check pairs the pushed direction for magicBoulder1 with the opposite direction
			// for magicBoulder2; if either is blocked, neither moves.
			if (direction == PlayerManager.ORIENTATION.UP && magicBoulder1.GetComponent<NPC>().ableToMove("UP") && magicBoulder2.GetComponent<NPC>().ableToMove("DOWN"))
			{
				this.player.pushingAnim();
				// magicBoulder1 gets the y/16 + 1 tile and a -16 pre-offset, while its partner
				// gets y/16 - 1 and +16, so their loop steps run in opposite vertical directions.
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f) + 1, (int)(magicBoulder1.transform.position.x / 16f));
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, -16f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f) - 1, (int)(magicBoulder2.transform.position.x / 16f));
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 16f);
				this.player.customScroll(this.player.ppx, this.player.ppy + 1, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 2f);
					// The partner steps opposite to the pushed object; the player follows the
					// pushed one.
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position -= new Vector3(0f, 2f);
					this.player.transform.position += new Vector3(0f, 2f);
					if (i == 6)
					{
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x - 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x + 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[2] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x - 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[3] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x + 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
						dust[3].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.ppy++;
				pushed = true;
				break;
			}
			if (direction == PlayerManager.ORIENTATION.DOWN && magicBoulder1.GetComponent<NPC>().ableToMove("DOWN") && magicBoulder2.GetComponent<NPC>().ableToMove("UP"))
			{
				this.player.pushingAnim();
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f) - 1, (int)(magicBoulder1.transform.position.x / 16f));
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 16f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f) + 1, (int)(magicBoulder2.transform.position.x / 16f));
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, -16f);
				this.player.transform.Find("Player").transform.position += new Vector3(0f, -4f);
				this.player.customScroll(this.player.ppx, this.player.ppy - 1, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position -= new Vector3(0f, 2f);
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(0f, 2f);
					this.player.transform.position -= new Vector3(0f, 2f);
					if (i == 6)
					{
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x - 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x + 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[2] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x - 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[3] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x + 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
						dust[3].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position += new Vector3(0f, 4f);
				this.player.ppy--;
				pushed = true;
				break;
			}
			// The pushed object goes one column left and its partner one column right.
			if (direction == PlayerManager.ORIENTATION.LEFT && magicBoulder1.GetComponent<NPC>().ableToMove("LEFT") && magicBoulder2.GetComponent<NPC>().ableToMove("RIGHT"))
			{
				this.player.pushingAnim();
				this.player.transform.Find("Player").transform.position -= new Vector3(4f, 0f);
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f), (int)(magicBoulder1.transform.position.x / 16f) - 1);
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(16f, 0f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f), (int)(magicBoulder2.transform.position.x / 16f) + 1);
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position -= new Vector3(16f, 0f);
				this.player.customScroll(this.player.ppx - 1, this.player.ppy, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position -= new Vector3(2f, 0f);
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(2f, 0f);
					this.player.transform.position -= new Vector3(2f, 0f);
					if (i == 6)
					{
						// Puffs go on the trailing sides: +12 of the pushed object and -12 of the
						// partner, both flipped.
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x + 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x - 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
						dust[0].GetComponent<SpriteRenderer>().flipX = true;
						dust[1].GetComponent<SpriteRenderer>().flipX = true;
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position += new Vector3(4f, 0f);
				this.player.ppx--;
				pushed = true;
				break;
			}
			// Mirror of LEFT: the pushed object moves right and its partner moves left.
			if (direction == PlayerManager.ORIENTATION.RIGHT && magicBoulder1.GetComponent<NPC>().ableToMove("RIGHT") && magicBoulder2.GetComponent<NPC>().ableToMove("LEFT"))
			{
				this.player.abletoMove = false;
				this.player.pushingAnim();
				this.player.transform.Find("Player").transform.position += new Vector3(4f, 0f);
				magicBoulder1.GetComponent<NPC>().transportNPC((int)(magicBoulder1.transform.position.y / 16f), (int)(magicBoulder1.transform.position.x / 16f) + 1);
				magicBoulder1.GetComponent<SpriteRenderer>().transform.position -= new Vector3(16f, 0f);
				magicBoulder2.GetComponent<NPC>().transportNPC((int)(magicBoulder2.transform.position.y / 16f), (int)(magicBoulder2.transform.position.x / 16f) - 1);
				magicBoulder2.GetComponent<SpriteRenderer>().transform.position += new Vector3(16f, 0f);
				this.player.customScroll(this.player.ppx + 1, this.player.ppy, 1f);
				SoundEngine.Instance.sound_volume /= 4;
				SoundEngine.Instance.setSFXVolume();
				for (int i = 0; i < 8; i++)
				{
					magicBoulder1.GetComponent<SpriteRenderer>().transform.position += new Vector3(2f, 0f);
					magicBoulder2.GetComponent<SpriteRenderer>().transform.position -= new Vector3(2f, 0f);
					this.player.transform.position += new Vector3(2f, 0f);
					if (i == 6)
					{
						// One unflipped puff on each object: -12 of the pushed one and +12 of the
						// partner.
						dust[0] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder1.transform.position.x - 12f, magicBoulder1.transform.position.y - 4f), Quaternion.identity);
						dust[1] = UnityEngine.Object.Instantiate<GameObject>(battleEngine.Instance.textureMNG.battleSpells[30], new Vector3(magicBoulder2.transform.position.x + 12f, magicBoulder2.transform.position.y - 4f), Quaternion.identity);
					}
					if (i % 2 == 0)
					{
						SoundEngine.Instance.playEffect(13);
					}
					yield return new WaitForSeconds(0.125f);
				}
				this.player.transform.Find("Player").transform.position -= new Vector3(4f, 0f);
				this.player.ppx++;
				pushed = true;
				break;
			}
			break;
		}
		}
		// On a failed push no branch lowered the volume and no puffs were made, so the code only
		// releases the flags. It skips pushingFalse, animSpeed and checkMapCondition.
		if (!pushed)
		{
			this.PUSHING = false;
			this.player.abletoMove = true;
			yield break;
		}
		// Ends any scraping sound still playing and brings the volume back to its level from
		// before the push.
		SoundEngine.Instance.stopEffect();
		SoundEngine.Instance.sound_volume = volume;
		SoundEngine.Instance.setSFXVolume();
		// Only 273 objects get revealCast and lockMovement, after they have moved.
		if (ID == 273)
		{
			// Prints a debug marker to the Unity console.
			print("lock");
			this.getNPC(tag).GetComponent<NPC>().revealCast();
			this.getNPC(tag).GetComponent<NPC>().lockMovement();
		}
		// After the slide the object's landing cell is read; for the paired IDs only the object
		// named by tag is checked, not its partner.
		switch (direction)
		{
		case PlayerManager.ORIENTATION.UP:
		{
			// Row and column come from the object's new position, as (int)y / 16 negated and
			// (int)x / 16; y of -64 gives row 4. The direction index 0 given to objectIcyFloor
			// uses the same 0 to 3 order as passesBorder.
			if (this.coordinateCheck(0, "", (int)this.getNPC(tag).transform.position.y / 16 * -1, (int)this.getNPC(tag).transform.position.x / 16) == 116)
			{
				this.objectIcyFloor(tag, 0);
				// The push pose ends before the slide hands off, so the player stands still while
				// the object moves on.
				this.player.pushingFalse();
				// Polls once per frame until ICYFLOOR is cleared. PUSHING and abletoMove stay set
				// the whole time, so the player stays frozen until the slide ends.
				while (this.ICYFLOOR)
				{
					yield return null;
				}
			}
			break;
		}
		case PlayerManager.ORIENTATION.DOWN:
		{
			if (this.coordinateCheck(0, "", (int)this.getNPC(tag).transform.position.y / 16 * -1, (int)this.getNPC(tag).transform.position.x / 16) == 116)
			{
				this.objectIcyFloor(tag, 1);
				this.player.pushingFalse();
				while (this.ICYFLOOR)
				{
					yield return null;
				}
			}
			break;
		}
		case PlayerManager.ORIENTATION.LEFT:
		{
			// Same check for a left push, passing direction index 2.
			if (this.coordinateCheck(0, "", (int)this.getNPC(tag).transform.position.y / 16 * -1, (int)this.getNPC(tag).transform.position.x / 16) == 116)
			{
				this.objectIcyFloor(tag, 2);
				this.player.pushingFalse();
				while (this.ICYFLOOR)
				{
					yield return null;
				}
			}
			break;
		}
		case PlayerManager.ORIENTATION.RIGHT:
		{
			if (this.coordinateCheck(0, "", (int)this.getNPC(tag).transform.position.y / 16 * -1, (int)this.getNPC(tag).transform.position.x / 16) == 116)
			{
				this.objectIcyFloor(tag, 3);
				this.player.pushingFalse();
				while (this.ICYFLOOR)
				{
					yield return null;
				}
			}
			break;
		}
		}
		// Runs whether or not an icy slide happened; on that path pushingFalse has already been
		// called once.
		this.player.pushingFalse();
		// Destroys every slot, including those left null by branches that made fewer than four
		// puffs.
		foreach (GameObject puff in dust)
		{
			UnityEngine.Object.Destroy(puff);
		}
		// The player's animation speed is set to 0 before movement is allowed again.
		this.player.animSpeed(0);
		// The flags are released last, so no new push or walk can start while cleanup is still
		// running.
		this.PUSHING = false;
		this.player.abletoMove = true;
		// Runs only after a successful push, once the object and the player sit in their final
		// cells.
		this.checkMapCondition();
	}
}
