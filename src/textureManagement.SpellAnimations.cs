/*
 * Plays one battle spell animation as a Unity coroutine and chooses it with the integer ID; some
 * IDs split further by `custom`. The coroutine sets `BATTLESPELLANIM` when it starts and clears it
 * when it finishes, so other code can poll that flag to wait for the animation. The cases share
 * the `BattleSpells` slot array for live effect objects, `MonsterSprite[0]` as the monster on
 * screen, the battle camera's background colour for flashes, and `battleTransition`'s material for
 * screen effects. Most branches hide or recolour things while they run and set them back before
 * `break`. Several cases finish by starting the damage sequence: through `initDamageCycle`,
 * `initCycleMute`, or a direct `damageCycle` call at a chosen frame. Anything a branch changes is
 * restored only if the coroutine runs to the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class textureManagement : MonoBehaviour{
    /// <summary>
    /// `ID` selects the case in the switch below, and IDs with no case do nothing. `custom` is read
    /// only by Stoneja (15) and Shiva (18), and defaults to 0. The coroutine has to be started with
    /// `StartCoroutine` so its `WaitForSeconds` yields pace the animation.
    /// </summary>
    public IEnumerator animateBattleSpell(int ID, int custom = 0){
        // The background is looked up by name on every call, before the animations-off check. A
        // scene object called "battleBackground" with a `SpriteRenderer` must therefore exist even
        // when no animation plays; if `Find` returns null, `GetComponent` throws.
        SpriteRenderer background = GameObject.Find("battleBackground").GetComponent<SpriteRenderer>();
        // This flag stays true until the coroutine reaches the early exit below, the Meteor Rain
        // exit, or the last line of the method.
        BATTLESPELLANIM = true;

        // With animations turned off, the coroutine only waits a quarter second and clears the
        // flag. No sound plays and no damage-cycle call is made on this path, even for IDs that
        // would otherwise start one.
        if(GameManager.Instance.gameAnimationsOff){
            yield return new WaitForSeconds(0.25f);
            BATTLESPELLANIM = false;
            yield break;
        }

        switch(ID){
            //Effect: blessing (ID -3)
            case -3:
                SoundEngine.Instance.playEffect(46);
                // Spell index 34+20 = 54 is spawned at x 800, 16 units above the monster. The
                // `(int)` cast truncates the monster's y, so a y of 400.7 gives 400 + 16 = 416.
                spawnSpell(34+20, 800, (int)MonsterSprite[0].transform.position.y+16);
                yield return new WaitForSeconds(1f);
                destroySpell();
                break;
            
            //Effect: Meteor Rain (ID -2)
            case -2:
                // The integer overload of `Random.Range` excludes its upper bound. The offsets are
                // therefore whole numbers from -5 to 4 in x and from -8 to 7 in y, drawn once and
                // shared by the chosen variant.
                float xRand = MonsterSprite[0].transform.position.x+UnityEngine.Random.Range(-5, 5);
                float yRand = MonsterSprite[0].transform.position.y+UnityEngine.Random.Range(-8, 8);
                // The loop scans the 20 `BattleSpells` slots for the first empty one, uses only
                // that slot, and leaves the coroutine from inside the loop. If all 20 slots are
                // occupied, nothing spawns and control falls to the `break` and the flag reset at
                // the end.
                for (int i = 0; i < 20; i++){
                    if (BattleSpells[i] == null){
                        // `Range(0, 4)` yields 0 to 3, giving four equally likely looks: prefab 25
                        // or 26, each either normal or mirrored through `flipX`.
                        switch (UnityEngine.Random.Range(0, 4)){
                            case 0:
                                BattleSpells[i] = Instantiate(battleSpells[25], new Vector3(xRand, yRand), Quaternion.identity);
                                break;
                            case 1:
                                BattleSpells[i] = Instantiate(battleSpells[25], new Vector3(xRand, yRand), Quaternion.identity);
                                BattleSpells[i].GetComponent<SpriteRenderer>().flipX = true;
                                break;
                            case 2:
                                BattleSpells[i] = Instantiate(battleSpells[26], new Vector3(xRand, yRand), Quaternion.identity);
                                break;
                            case 3:
                                BattleSpells[i] = Instantiate(battleSpells[26], new Vector3(xRand, yRand), Quaternion.identity);
                                BattleSpells[i].GetComponent<SpriteRenderer>().flipX = true;
                                break;
                        }
                        // The meteor lasts 0.25 s and is destroyed. The flag is cleared here
                        // because `yield break` skips the reset at the end of the method.
                        SoundEngine.Instance.playEffect(17);
                        yield return new WaitForSeconds(0.25f);
                        Destroy(BattleSpells[i]);
                        BATTLESPELLANIM = false;
                        yield break;
                    }
                }
                break;

            //Target-specific Attack (ID -1)
            case -1:
                //Variables
                float xPos = MonsterSprite[0].transform.position.x+4;
                // The projectile starts 4 units right of and 8 units above the monster, then
                // travels diagonally down-left in the loop below.
                float yPos = MonsterSprite[0].transform.position.y+8;

                // Only the non-CPU branch spawns anything; the CPU branch only plays the flash
                // when `moveHits` is false.
                if(!battleEngine.Instance.COMMANDS[0].cpuSide){
                    // Every class except mage gets the moving projectile, and mages get a
                    // stationary spell instead.
                    if(GameManager.Instance.player.playerClass != PlayerManager.CLASS.MAGE){
                        BattleSpells[0] = Instantiate(battleSpells[24], new Vector3(xPos, yPos), Quaternion.identity);
                        SoundEngine.Instance.playEffect(17);
                        // Across 16 steps the projectile moves 2 units left and 2 units down per
                        // step, ending at an offset of (4-30, 8-30) = (-26, -22) from the monster.
                        // At 0.02 s per step this takes 0.32 s, and the damage call at i == 8
                        // comes about 0.16 s in.
                        for(int i = 0; i < 16; i++){
                            BattleSpells[0].transform.position = new Vector3(xPos-(i*2), yPos-(i*2));
                            //Spell deals damage on the impact frame.
                            if(i == 8 && !battleEngine.Instance.moveHits && !battleEngine.Instance.COMMANDS[0].cpuSide){
                                // Both the projectile and the mage branch fall through to
                                // `initDamageCycle` below, so in the projectile branch with
                                // `moveHits` false this step adds a `damageCycle` call before it.
                                damageCycle();
                            }
                            yield return new WaitForSeconds(0.02f);
                        }
                        Destroy(BattleSpells[0]);
                    } else {
                        disableBG();
                        // The mage version uses spell 45 placed 16 units below the monster, scaled
                        // to 0.8, and hides the background for 1.117 s before restoring it.
                        spawnSpell(45, 800, (int)MonsterSprite[0].transform.position.y-16);
                        spellScale(0.8f, 0.8f);
                        yield return new WaitForSeconds(1.117f);
                        destroySpell();
                        enableBG();
                    }

                    initDamageCycle();
                } else {
                    //If the spell doesn't hit due to dodge, do this instead.
                    if(!battleEngine.Instance.moveHits){
                        // The camera shakes and the camera background turns red (168, 16, 0 over
                        // 255) for 0.75 s, then goes back to black. The same red is used by the
                        // later miss branches.
                        cameraShake();
                        SoundEngine.Instance.playEffect(26);
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(168/255f, 16/255f, 0);
                        yield return new WaitForSeconds(0.75f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    }
                }

                break;

            //Cataclysm (ID 0)
            case 0:
                SoundEngine.Instance.playEffect(36);

                //If this is the player, do the animation from the battle menu, over the CPU's position. Otherwise, do it on the player's side.
                if(!battleEngine.Instance.COMMANDS[0].cpuSide){
                    // The player's cast is placed at y 432 and the CPU's at y 424. The CPU version
                    // is also stretched to double height and hides the background and the monster
                    // for the 2.4 s it runs.
                    spawnSpell(38, 794, 432);
                    yield return new WaitForSeconds(2.4f);
                    destroySpell();
                }else{
                    spawnSpell(38, 794, 424);
                    spellScale(1, 2);
                    disableBG();
                    disableMonster();
                    yield return new WaitForSeconds(2.4f);
                    enableBG();
                    enableMonster();
                    destroySpell();
                }

                // Both sides of Cataclysm go on to the damage cycle after their 2.4 s animation.
                initDamageCycle();
                break;

            //Surprise (ID 1)
            case 1:
                SoundEngine.Instance.playEffect(35);

                if(!battleEngine.Instance.COMMANDS[0].cpuSide){
                    // Both sides use spell 49 (46+3), mirrored on x. Only the scale differs: 0.5
                    // on the player side, 1.6 by 1.44 on the CPU side. Each runs 1 s.
                    spawnSpell(46+3, 800, 408);
                    BattleSpells[0].GetComponent<SpriteRenderer>().flipX = true;
                    spellScale(0.5f, 0.5f);
                    yield return new WaitForSeconds(1f);
                }else{
                    spawnSpell(46+3, 800, 408);
                    BattleSpells[0].GetComponent<SpriteRenderer>().flipX = true;
                    spellScale(1.6f, 1.44f);
                    yield return new WaitForSeconds(1f);
                }

                destroySpell();
                initDamageCycle();
                break;

            //Shadow Slash (ID 2)
            case 2:
                SoundEngine.Instance.playEffect(13);
                // Shadow Slash is drawn entirely through the transition material: texture 3 from
                // `TransitionTextures` is set with cutoff 0, and the colour starts brown.
                battleTransition.TransitionMaterial.SetTexture("_TransitionTex", battleEngine.Instance.textureMNG.TransitionTextures[3]);
                battleTransition.TransitionMaterial.SetFloat("_Cutoff", 0f);
                battleTransition.TransitionMaterial.SetColor("_Color", brownColor);

                //Temporarily remove the background from the scene
                background.enabled = false;

                bool alt;
                alt = false;
                // The cutoff rises 0.0, 0.1 … 0.9 in ten 0.1 s steps, then falls 1.0, 0.9 … 0.1 in
                // the second loop, 2 s in all. `alt` flips on every step, starting dark brown.
                // After ten flips it is false again, so the second loop also starts on dark brown.
                for(int i = 0; i < 10; i++){
                    battleTransition.TransitionMaterial.SetFloat("_Cutoff", i/10f);
                    if(!alt){battleTransition.TransitionMaterial.SetColor("_Color", darkBrownColor); alt = true;} else {battleTransition.TransitionMaterial.SetColor("_Color", brownColor); alt = false;}
                    yield return new WaitForSeconds(0.1f);
                }
                for(int i = 10; i > 0; i--){
                    battleTransition.TransitionMaterial.SetFloat("_Cutoff", i/10f);
                    if(!alt){battleTransition.TransitionMaterial.SetColor("_Color", darkBrownColor); alt = true;} else {alt = false;battleTransition.TransitionMaterial.SetColor("_Color", brownColor); }
                    yield return new WaitForSeconds(0.1f);
                }

                //Return things back to normal
                battleTransition.TransitionMaterial.SetFloat("_Cutoff", 0f);
                // The colour is reset to black and the cutoff to 0 so that later screen
                // transitions start from a blank state.
                battleTransition.TransitionMaterial.SetColor("_Color", Color.black);

                background.enabled = true;

                //Call the damage after the effect has finished, assuming it isn't dodged beforehand
                if(!battleEngine.Instance.moveHits && !battleEngine.Instance.COMMANDS[0].cpuSide){
                    damageCycle();
                }
                else if(!battleEngine.Instance.moveHits && battleEngine.Instance.COMMANDS[0].cpuSide){
                    // The monster is raised 8 units for the 0.75 s red flash and then lowered by
                    // the same amount, which returns it to where it started.
                    MonsterSprite[0].transform.position += new Vector3(0,8);
                    cameraShake();
                    SoundEngine.Instance.playEffect(26);
                    GameManager.Instance.player.battleCam.backgroundColor = new Color(168/255f, 16/255f, 0);
                    yield return new WaitForSeconds(0.75f);
                    MonsterSprite[0].transform.position -= new Vector3(0,8);

                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                }

                break;

            //Tonberry (ID 3)
            case 3:
                SoundEngine.Instance.playEffect(29);

                // Tonberry uses spell 41 (34+7): at y 416 on the player side, and at y 408 doubled
                // in size on the other side. Both hide the background for 2.844 s.
                if(playerSide()){
                    spawnSpell(34+7, 800, 416);
                    disableBG();
                    yield return new WaitForSeconds(2.844f);
                    enableBG();
                }else{
                    spawnSpell(34+7, 800, 408);
                    spellScale(2, 2);
                    disableBG();
                    yield return new WaitForSeconds(2.844f);
                    enableBG();
                }

                destroySpell();
                initDamageCycle();
                break;

            //Masamune (ID 4)
            case 4:
                // Masamune uses spell 5 (34-29) on both sides. Each of the three loop passes waits
                // 0.25 s, plays effect 33, and waits another 0.25 s, so the hits sound at 0.25,
                // 0.75 and 1.25 s of a 1.5 s run.
                if(playerSide()){
                    spawnSpell(34-29, 800, 400);
                    disableBG();
                    for(int i = 0; i < 3; i++){
                        yield return new WaitForSeconds(0.25f);
                        SoundEngine.Instance.playEffect(33);
                        yield return new WaitForSeconds(0.25f);
                    }
                    enableBG();
                } else {
                    spawnSpell(34-29, 800, 400);

                    //Change background color to red first, so that the monster is covered in it
                    GameManager.Instance.player.battleCam.backgroundColor = new Color(168/255f, 16/255f, 0);

                    // On the CPU side the red camera colour is set before the spell is scaled and
                    // the background hidden, and it is reset to black before the background
                    // returns.
                    spellScale(2,2);
                    disableBG();
                    for(int i = 0; i < 3; i++){
                        yield return new WaitForSeconds(0.25f);
                        SoundEngine.Instance.playEffect(33);
                        yield return new WaitForSeconds(0.25f);
                    }

                    //Convert it back
                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    enableBG();
                }

                destroySpell();
                // Called instead of initDamageCycle() here. initCycleMute is initDamageCycle without
                // sound effect 33.
                initCycleMute();
                break;

            //Skelly (ID 5)
            case 5:
                SoundEngine.Instance.playEffect(18);

                // Skelly (spell 34) and Gils (spell 8) share one layout: spawned at (800, 408),
                // doubled in size when `playerSide()` is false, shown 0.833 s, then passed to the
                // damage cycle.
                if(playerSide()){
                    spawnSpell(34, 800, 408);
                    yield return new WaitForSeconds(0.833f);
                }else{
                    spawnSpell(34, 800, 408);
                    spellScale(2, 2);
                    yield return new WaitForSeconds(0.833f);
                }

                destroySpell();
                initDamageCycle();
                break;

            //Gils (ID 6)
            case 6:
                SoundEngine.Instance.playEffect(11);

                if(playerSide()){
                    spawnSpell(8, 800, 408);
                    yield return new WaitForSeconds(0.833f);
                }else{
                    spawnSpell(8, 800, 408);
                    spellScale(2, 2);
                    yield return new WaitForSeconds(0.833f);
                }

                destroySpell();
                initDamageCycle();
                break;

            //Poison Toad (ID 7)
            case 7:
                SoundEngine.Instance.playEffect(37);

                // Poison Toad is the same on both sides: spell 44 for 1.25 s. No damage-cycle call
                // is made here.
                spawnSpell(44, 800, 408);
                yield return new WaitForSeconds(1.25f);
                destroySpell();
                break;

            //Holy Toad (ID 8)
            case 8:
                if(playerSide()){
                    // On the player side the spell's y follows the monster (truncated y + 16). The
                    // other side uses a fixed y of 424 and hides the monster and background. Both
                    // play effects 29, 28, 29 and last 0.5 + 0.25 + 2.15 = 2.9 s.
                    spawnSpell(42, 800, (int)MonsterSprite[0].transform.position.y+16);

                    SoundEngine.Instance.playEffect(29);
                    yield return new WaitForSeconds(0.50f);
                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    SoundEngine.Instance.playEffect(29);

                    yield return new WaitForSeconds(2.15f);
                } else {
                    spawnSpell(42, 800, 424);

                    spellScale(2, 2);
                    disableMonster();
                    disableBG();

                    SoundEngine.Instance.playEffect(29);
                    yield return new WaitForSeconds(0.50f);
                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    SoundEngine.Instance.playEffect(29);

                    yield return new WaitForSeconds(2.15f);

                    enableBG();
                    enableMonster();
                }
                destroySpell();
                break;

            //Lilith's Thunder (emulated) (ID 9)
            case 9:
                SoundEngine.Instance.playEffect(5);
                // The CPU branch tints the background sprite dark brown, shows spell 6 doubled in
                // size, and repeats effect 5 halfway through its 1.8 s.
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    BattleSpells[0] = Instantiate(battleSpells[6], new Vector3(800, 400), Quaternion.identity);
                    background.color = darkBrownColor;
                    BattleSpells[0].transform.localScale = new Vector3(2, 2, 1);
                    yield return new WaitForSeconds(0.9f);
                    SoundEngine.Instance.playEffect(5);
                    yield return new WaitForSeconds(0.9f);
                    background.color = Color.white;
                    Destroy(BattleSpells[0]);
                } else {
                    // Nine pink/black flashes of 0.2 s each also total 1.8 s. The second thunder
                    // sound comes after the pink half of pass 5, at 5 × 0.2 + 0.1 = 1.1 s.
                    for (int i = 0; i < 9; i++){
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(248/255f, 120/255f, 248/255f);
                        yield return new WaitForSeconds(0.1f);
                        if(i == 5){
                            SoundEngine.Instance.playEffect(5);
                        }
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                        yield return new WaitForSeconds(0.1f);
                    }
                }
                // The background tint is reset after both branches. The non-CPU branch never
                // changed it, so it has no visible effect there.
                background.color = Color.white;
                break;

            //Stardust (ID 10)
            case 10:
                if(playerSide()){
                    // The fourth argument is the slot index. The same numbers are later passed to
                    // `spellScale` and `destroySpell`, and slots 5 and 6 are read directly from
                    // `BattleSpells`. Slots 0 to 4 form an arc: x from 768 to 832 in steps of 16,
                    // with y at 408, 400, 396, 400, 408.
                    spawnSpell(40, 768, 408);
                    spawnSpell(40, 784, 400, 1);
                    spawnSpell(40, 800, 396, 2);
                    spawnSpell(40, 816, 400, 3);
                    spawnSpell(40, 832, 408, 4);

                    // Two smaller stars at x 792 and 808 sit between the arc's points and are
                    // scaled to 0.8.
                    spawnSpell(40, 792, 408, 5);
                    spawnSpell(40, 808, 408, 6);
                    spellScale(0.8f, 0.8f, 5);
                    spellScale(0.8f, 0.8f, 6);
                    // Slots 5 and 6 are moved to the "Monsters" sorting layer with order -1, so
                    // Unity draws them before anything on that layer with order 0 or higher. They
                    // therefore appear behind such sprites.
                    BattleSpells[5].GetComponent<SpriteRenderer>().sortingLayerName = "Monsters";
                    BattleSpells[5].GetComponent<SpriteRenderer>().sortingOrder = -1;
                    BattleSpells[6].GetComponent<SpriteRenderer>().sortingLayerName = "Monsters";
                    BattleSpells[6].GetComponent<SpriteRenderer>().sortingOrder = -1;

                    SoundEngine.Instance.playEffect(17);
                    yield return new WaitForSeconds(0.25f);
                    SoundEngine.Instance.playEffect(31);

                    yield return new WaitForSeconds(1f);
                    // All seven slots used by the player version are destroyed here. The CPU
                    // version below uses only slots 0 to 2.
                    destroySpell();
                    destroySpell(1);
                    destroySpell(2);
                    destroySpell(3);
                    destroySpell(4);
                    destroySpell(5);
                    destroySpell(6);
                } else {
                    // The CPU version places three stars, doubled in size, at x 752, 800 and 848,
                    // and hides the monster and background while they play.
                    spawnSpell(40, 768-16, 400);
                    spawnSpell(40, 800, 400, 1);
                    spawnSpell(40, 848, 400, 2);
                    spellScale(2, 2);
                    spellScale(2, 2, 1);
                    spellScale(2, 2, 2);

                    disableBG();
                    disableMonster();

                    SoundEngine.Instance.playEffect(17);
                    yield return new WaitForSeconds(0.25f);
                    SoundEngine.Instance.playEffect(31);

                    yield return new WaitForSeconds(1f);

                    enableMonster();
                    enableBG();
                    destroySpell();
                    destroySpell(1);
                    destroySpell(2);
                }
                break;

            //Sandwich (ID 11)
            case 11:
                // On the CPU side the sandwich is tripled in size at (800, 400), the camera turns
                // blue, and both the background and the monster are hidden. The player side places
                // it at (800, 432) with nothing hidden.
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    BattleSpells[0] = Instantiate(battleSpells[19], new Vector3(800, 400), Quaternion.identity);
                    BattleSpells[0].transform.localScale = new Vector3(3, 3, 1);
                    GameManager.Instance.player.battleCam.backgroundColor = new Color(68/255f, 40/255f, 188/255f);

                    background.enabled = false;
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = false;

                    // Five 0.25 s waits with the renderer toggled off, on, off, on give 1.25 s of
                    // blinking. The sprite is left visible when it is destroyed.
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = false;
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = true;
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = false;
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = true;
                    yield return new WaitForSeconds(0.25f);

                    //Return things back to normal
                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    background.enabled = true;
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = true;

                    Destroy(BattleSpells[0]);
                } else {
                    BattleSpells[0] = Instantiate(battleSpells[19], new Vector3(800, 400+32), Quaternion.identity);
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = false;
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = true;
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = false;
                    yield return new WaitForSeconds(0.25f);
                    BattleSpells[0].GetComponent<SpriteRenderer>().enabled = true;
                    yield return new WaitForSeconds(0.25f);

                    //Return things back to normal
                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    // The monster renderer and camera colour are set again here just as on the CPU
                    // side, although this branch did not change them.
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = true;

                    Destroy(BattleSpells[0]);
                }
                break;

            //Recover (ID 12)
            case 12:
                SoundEngine.Instance.playEffect(6);
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    // On the CPU side the monster alternates between double and normal scale three
                    // times, 0.4 s per pass, then holds double scale for 0.75 s. With the first
                    // 0.05 s wait that is 2.0 s. It ends at scale 1, so it assumes the monster's
                    // resting scale is 1.
                    disableBG();
                    yield return new WaitForSeconds(0.05f);
                    for(int i = 0; i < 3; i++){
                        MonsterSprite[0].transform.localScale = new Vector3(2, 2, 1);
                        yield return new WaitForSeconds(0.2f);
                        MonsterSprite[0].transform.localScale = new Vector3(1, 1, 1);
                        yield return new WaitForSeconds(0.2f);
                    }
                    MonsterSprite[0].transform.localScale = new Vector3(2, 2, 1);
                    yield return new WaitForSeconds(0.75f);
                    MonsterSprite[0].transform.localScale = new Vector3(1, 1, 1);
                    enableBG();
                } else {
                    // On the player side there are four orange flashes of 0.4 s each (1.6 s), with
                    // no objects spawned.
                    for(int i = 0; i < 4; i++){
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(248/255f, 120/255f, 88/255f);
                        yield return new WaitForSeconds(0.2f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                        yield return new WaitForSeconds(0.2f);
                    }
                }
                break;

            //Miracle (ID 14)
            case 14:
                disableBG();
                disableMonster();
                // Slot 0 is scaled to 0.5 by 2 and then turned 90° about z. Local scale is applied
                // in the rotated frame, so the tall shape appears wide. Slots 1 and 2 sit 16 units
                // either side of centre at y 416, stretched twice as wide.
                spawnSpell(46, 800, 400);
                spellScale(0.5f, 2);
                BattleSpells[0].transform.Rotate(new Vector3(0,0,90));
                spawnSpell(14, 800-16, 416, 1);
                spellScale(2, 1, 1);
                spawnSpell(14, 800+16, 416, 2);
                spellScale(2, 1, 2);
                SoundEngine.Instance.playEffect(34);
                yield return new WaitForSeconds(2f);
                enableMonster();
                enableBG();
                destroySpell();
                destroySpell(1);
                destroySpell(2);
                break;

            //Stoneja (ID 15)
            case 15:
                //Generic attack animation, plays if custom value is 0.
                if(custom == 0){
                    for(int i = 0; i < 4; i++){
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(124/255f, 124/255f, 124/255f);
                        SoundEngine.Instance.playEffect(5);
                        yield return new WaitForSeconds(0.2f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                        yield return new WaitForSeconds(0.2f);
                    }
                } else {
                    // Each of the three rounds starts `stoneCycle`, waits 0.05 s, and then checks
                    // `DAMAGEANIM` once per frame until it reads false. Effect 5 plays after the
                    // first two rounds only.
                    StartCoroutine(stoneCycle());
                    yield return new WaitForSeconds(0.05f);
                    SoundEngine.Instance.playEffect(5);
                    while(DAMAGEANIM){
                        yield return null;
                    }
                    StartCoroutine(stoneCycle());
                    yield return new WaitForSeconds(0.05f);
                    SoundEngine.Instance.playEffect(5);
                    while(DAMAGEANIM){
                        yield return null;
                    }
                    StartCoroutine(stoneCycle());
                    yield return new WaitForSeconds(0.05f);
                    while(DAMAGEANIM){
                        yield return null;
                    }
                }
                break;

            //Vitalija (ID 16)
            case 16:
                SoundEngine.Instance.playEffect(2);
                // On the CPU side, spell 7 is shown 4 units below centre with the background
                // hidden for 2.5 s, and effect 5 plays at 0.5 s. The other side waits 0.5 s, then
                // gives four green flashes of 0.4 s.
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    disableBG();
                    BattleSpells[0] = Instantiate(battleSpells[7], new Vector3(800, 400-4), Quaternion.identity);
                    yield return new WaitForSeconds(0.5f);
                    SoundEngine.Instance.playEffect(5);
                    yield return new WaitForSeconds(2f);
                    enableBG();
                    Destroy(BattleSpells[0]);

                } else {
                    yield return new WaitForSeconds(0.5f);
                    for (int i = 0; i < 4; i++){
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(0, 168/255f, 68/255f);
                        SoundEngine.Instance.playEffect(5);
                        yield return new WaitForSeconds(0.2f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                        yield return new WaitForSeconds(0.2f);
                    }
                }
                break;

            //Baku (ID 17)
            case 17:
                SoundEngine.Instance.playEffect(12);
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    // On the CPU side the spell is doubled at (800, 400) with a 0.1 s white flash,
                    // and it is removed after 0.6 s.
                    BattleSpells[0] = Instantiate(battleSpells[2], new Vector3(800, 400), Quaternion.identity);
                    BattleSpells[0].transform.localScale = new Vector3(2, 2, 1);
                    GameManager.Instance.player.battleCam.backgroundColor = Color.white;
                    yield return new WaitForSeconds(0.1f);
                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    yield return new WaitForSeconds(0.5f);
                    Destroy(BattleSpells[0]);
                } else {
                    // On the player side the spell sits 32 units higher. After the white flash the
                    // monster blinks off for 0.1 s, then the damage or miss handling below runs
                    // before the final 0.2 s.
                    BattleSpells[0] = Instantiate(battleSpells[2], new Vector3(800, 400+32), Quaternion.identity);
                    GameManager.Instance.player.battleCam.backgroundColor = Color.white;
                    yield return new WaitForSeconds(0.1f);
                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    yield return new WaitForSeconds(0.2f);
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = false;
                    yield return new WaitForSeconds(0.1f);
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = true;
                    //If the spell doesn't hit due to dodge, do this instead.
                    if(!battleEngine.Instance.moveHits && !battleEngine.Instance.COMMANDS[0].cpuSide){
                        damageCycle();
                    } else if(!battleEngine.Instance.moveHits && battleEngine.Instance.COMMANDS[0].cpuSide){
                        cameraShake();
                        SoundEngine.Instance.playEffect(26);
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(168/255f, 16/255f, 0);
                        yield return new WaitForSeconds(1f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    }
                    yield return new WaitForSeconds(0.2f);
                    Destroy(BattleSpells[0]);
                }
                break;

            //Shiva (ID 18)
            case 18:
                SoundEngine.Instance.playEffect(16);
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    // On the CPU side, spell 0 is tripled in size 8 units below centre. A non-zero
                    // `custom` gives it a negative x scale, which mirrors it horizontally.
                    BattleSpells[0] = Instantiate(battleSpells[0], new Vector3(800, 400-8), Quaternion.identity);
                    if(custom == 0){
                        BattleSpells[0].transform.localScale = new Vector3(3, 3, 1);
                    } else {
                        BattleSpells[0].transform.localScale = new Vector3(-3, 3, 1);
                    }
                    GameManager.Instance.player.battleCam.backgroundColor = redColor;
                    // The spell and the red flash show as long as the player's cast below (0.167 + 0.1 + 0.2 s).
                    yield return new WaitForSeconds(0.467f);

                    //If the spell doesn't hit due to dodge, do this instead.
                    if(!battleEngine.Instance.moveHits && battleEngine.Instance.COMMANDS[0].cpuSide){
                        // A miss adds the shake and 0.75 s red flash. Sound 26 is not played on
                        // this path, unlike the other miss reactions.
                        cameraShake();
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(168/255f, 16/255f, 0);
                        yield return new WaitForSeconds(0.75f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    }

                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    Destroy(BattleSpells[0]);
                } else {
                    BattleSpells[0] = Instantiate(battleSpells[0], new Vector3(800, 400), Quaternion.identity);
                    // The player-side Shiva is first scaled to 0.6 through `spellScale`. When
                    // `custom` is non-zero, the scale is then set directly to -0.6 in x to mirror
                    // it.
                    spellScale(0.6f, 0.6f);
                    if(custom != 0){
                        BattleSpells[0].transform.localScale = new Vector3(-0.6f, 0.6f, 1);
                    }
                    yield return new WaitForSeconds(0.167f);
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = false;
                    yield return new WaitForSeconds(0.1f);
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = true;
                    yield return new WaitForSeconds(0.2f);
                    //If the spell doesn't hit due to dodge, do this instead.
                    if(!battleEngine.Instance.moveHits && !battleEngine.Instance.COMMANDS[0].cpuSide){
                        damageCycle();
                    }
                    Destroy(BattleSpells[0]);
                }
                break;

            //Swell (ID 19)
            case 19:
                SoundEngine.Instance.playEffect(9);
                if(playerSide()){
                    // Swell uses different spell indexes and lengths per side: 39 for 1.83 s on
                    // the player side, 43 for 2.25 s otherwise.
                    spawnSpell(39+0, 800, 388);
                    yield return new WaitForSeconds(1.83f);
                } else {
                    spawnSpell(43+0, 800, 388);
                    yield return new WaitForSeconds(2.25f);
                }

                destroySpell();
                initDamageCycle();
                break;

            //Gaia Cannon (anim 01 from octopath) (ID 20)
            case 20:
                SoundEngine.Instance.playEffect(15);
                // Two copies of prefab 15, 30 units apart at x 786 and 816, climb in turns. One
                // moves 16 units every 0.2 s, and the other starts 8 higher and moves 0.1 s later.
                // After 0.9 s they end at y 432 and 440.
                BattleSpells[0] = Instantiate(battleSpells[15], new Vector3(786, 384), Quaternion.identity);

                //Cause some camera shaking while the attack is moving on-screen
                if(!battleEngine.Instance.moveHits && battleEngine.Instance.COMMANDS[0].cpuSide){
                    cameraShake();
                }

                yield return new WaitForSeconds(0.1f);
                BattleSpells[1] = Instantiate(battleSpells[15], new Vector3(816, 384+8), Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
                BattleSpells[0].transform.position = new Vector3(786, 384+16);
                yield return new WaitForSeconds(0.1f);
                BattleSpells[1].transform.position = new Vector3(816, 384+24);
                yield return new WaitForSeconds(0.1f);
                BattleSpells[0].transform.position = new Vector3(786, 384+32);
                yield return new WaitForSeconds(0.1f);
                BattleSpells[1].transform.position = new Vector3(816, 384+40);
                yield return new WaitForSeconds(0.1f);
                BattleSpells[0].transform.position = new Vector3(786, 384+48);
                yield return new WaitForSeconds(0.1f);
                BattleSpells[1].transform.position = new Vector3(816, 384+56);
                yield return new WaitForSeconds(0.1f);
                Destroy(BattleSpells[0]);
                Destroy(BattleSpells[1]);
                break;

            //Sasuke's Sword (ID 21)
            case 21:
                SoundEngine.Instance.playEffect(0);
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    // The CPU side shows 1 s of `redColor` and then 1 s of the darker red with the
                    // background hidden.
                    GameManager.Instance.player.battleCam.backgroundColor = redColor;
                    background.enabled = false;
                    yield return new WaitForSeconds(1);
                    GameManager.Instance.player.battleCam.backgroundColor = new Color(168/255f, 16/255f, 0);
                    yield return new WaitForSeconds(1);
                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    background.enabled = true;
                } else {
                    BattleSpells[0] = Instantiate(battleSpells[20], new Vector3(800, 400), Quaternion.identity);
                    // The player side blinks the monster five times at 0.2 s per blink (1 s),
                    // removes the sword, then blinks once more before the damage check.
                    for (int i = 0; i < 5; i++){
                        MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = false;
                        yield return new WaitForSeconds(0.1f);
                        MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = true;
                        yield return new WaitForSeconds(0.1f);
                    }
                    Destroy(BattleSpells[0]);
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = false;
                    yield return new WaitForSeconds(0.1f);
                    MonsterSprite[0].GetComponent<SpriteRenderer>().enabled = true;
                    yield return new WaitForSeconds(0.1f);
                    //If the spell doesn't hit due to dodge, do this instead.
                    if(!battleEngine.Instance.moveHits && !battleEngine.Instance.COMMANDS[0].cpuSide){
                        damageCycle();
                    }
                }
                break;

            //Earthshaker (ID 22)
            case 22:
                spawnSpell(32, 800, 408);
                spellScale(1.6f, 1);

                //If it's trigger by the CPU, force it to face the opposite direction
                if(!playerSide()){
                    // The spell's Animator bool "playerSide" is set to false only for the
                    // non-player side. The player side keeps whatever the prefab's Animator starts
                    // with.
                    BattleSpells[0].GetComponent<Animator>().SetBool("playerSide", false);
                }

                SoundEngine.Instance.playEffect(14);

                // The camera's blit material is swapped to `TransitionMaterial[1]` for the shake,
                // and `battleTransition`'s material gets the wave amplitude, frequency and speed
                // values. The swap back to index 0 happens only after the loop finishes.
                GameManager.Instance.player.battleCam.GetComponent<SimpleBlit>().TransitionMaterial = TransitionMaterial[1];
                battleTransition.TransitionMaterial.SetFloat("_Amplitude", 0.03f);
                battleTransition.TransitionMaterial.SetFloat("_Frequency", 0.5f);
                battleTransition.TransitionMaterial.SetFloat("_Speed", 5f);

                // Each pass steps the camera through four shades (near-white, gray, `darkGray`,
                // black) at 0.05 s each. Nine passes give 9 × 0.2 = 1.8 s.
                for(int i = 0; i < 9; i++){
                    GameManager.Instance.player.battleCam.backgroundColor = new Color(252/255f, 252/255f, 252/255f);
                    yield return new WaitForSeconds(0.05f);
                    GameManager.Instance.player.battleCam.backgroundColor = new Color(124/255f, 124/255f, 124/255f);
                    yield return new WaitForSeconds(0.05f);
                    GameManager.Instance.player.battleCam.backgroundColor = darkGray;
                    yield return new WaitForSeconds(0.05f);
                    GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    yield return new WaitForSeconds(0.05f);
                }

                GameManager.Instance.player.battleCam.GetComponent<SimpleBlit>().TransitionMaterial = TransitionMaterial[0];

                destroySpell();
                initDamageCycle();
                break;

            //Flare (ID 23)
            case 23:
                SoundEngine.Instance.playEffect(15);
                cameraShake();

                // Flare shakes the camera and spawns side flames in slots 1 and 2 at x 768 and
                // 832. The centre flame in slot 0 follows 0.5 s later. The side flames go at 1.0 s
                // and the centre at 1.3 s.
                spawnSpell(47, 768, 408, 1);
                spawnSpell(47, 832, 408, 2);
                yield return new WaitForSeconds(0.5f);
                spawnSpell(47, 800, 408);
                yield return new WaitForSeconds(0.5f);
                destroySpell(1);
                destroySpell(2);
                yield return new WaitForSeconds(0.3f);
                destroySpell(0);

                initDamageCycle();
                break;

            //Demi (ID 24)
            case 24:
                SoundEngine.Instance.playEffect(0);
                if(battleEngine.Instance.COMMANDS[0].cpuSide){
                    // On the CPU side, spell 1 is doubled with the background hidden for 1.75 s,
                    // and effect 8 plays as it ends.
                    BattleSpells[0] = Instantiate(battleSpells[1], new Vector3(800, 400), Quaternion.identity);
                    background.enabled = false;
                    BattleSpells[0].transform.localScale = new Vector3(2, 2, 1);
                    yield return new WaitForSeconds(1.75f);
                    SoundEngine.Instance.playEffect(8);

                    background.enabled = true;

                    Destroy(BattleSpells[0]);
                } else {
                    // Each pass shows four colours for 0.125 s each, 0.5 s per pass and 1.5 s over
                    // three passes. The black set at the end of a pass is replaced at once by the
                    // next pass's first colour, so it lasts only after the last pass.
                    for (int i = 0; i < 3; i++){
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(0, 64/255f, 88/255f);
                        yield return new WaitForSeconds(0.125f);
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(0, 184/255f, 0);
                        yield return new WaitForSeconds(0.125f);
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(248/255f, 148/255f, 0);
                        yield return new WaitForSeconds(0.125f);
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(252/255f, 252/255f, 252/255f);
                        yield return new WaitForSeconds(0.125f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                    }
                    SoundEngine.Instance.playEffect(8);
                }
                break;

            //Chake (ID 25)
            case 25:
                SoundEngine.Instance.playEffect(38);

                //If this is the player, do the animation on the CPU's position. Otherwise, do it on the player's side.
                if(playerSide()){
                    // On the player side, two copies of spell 46 start at x 740 and 860 at 0.3
                    // scale and move 4 units toward each other on each of 8 steps, ending at 772
                    // and 828. From the second step on, x and y scale grow by 0.1, reaching 1.0,
                    // and z scale by 1.
                    spawnSpell(46, 740, 408);
                    spawnSpell(46, 860, 408, 1);
                    spellScale(0.3f, 0.3f);
                    spellScale(0.3f, 0.3f, 1);
                    for(int i = 0; i < 8; i++){
                        if(i != 0){
                            BattleSpells[0].transform.localScale += new Vector3(0.1f, 0.1f, 1);
                            BattleSpells[1].transform.localScale += new Vector3(0.1f, 0.1f, 1);
                        }
                        BattleSpells[0].transform.position += new Vector3(4, 0);
                        BattleSpells[1].transform.position -= new Vector3(4, 0);

                        yield return new WaitForSeconds(0.25f);
                    }

                }else{
                    // Otherwise the pair starts at 768 and 832 and moves 4 units apart on each
                    // step, ending at 736 and 864. From the second step on, x and y scale shrink
                    // by 0.1 seven times from the spawned scale. Either side takes 8 × 0.25 = 2 s.
                    spawnSpell(46, 768, 400);
                    spawnSpell(46, 832, 400, 1);
                    for(int i = 0; i < 8; i++){
                        if(i != 0){
                            BattleSpells[0].transform.localScale -= new Vector3(0.1f, 0.1f, 1);
                            BattleSpells[1].transform.localScale -= new Vector3(0.1f, 0.1f, 1);
                        }
                        BattleSpells[0].transform.position -= new Vector3(4, 0);
                        BattleSpells[1].transform.position += new Vector3(4, 0);

                        yield return new WaitForSeconds(0.25f);
                    }
                }

                destroySpell(0);
                destroySpell(1);
                break;

            //Counter!! (ID 26)
            case 26:
                spawnSpell(36, 800, 408);

                SoundEngine.Instance.playEffect(2);

                if(playerSide()){
                    // The Animator bool "player" is set only on the player side, before the 1 s
                    // wait. The other side keeps the prefab's default.
                    BattleSpells[0].GetComponent<Animator>().SetBool("player", true);
                }

                yield return new WaitForSeconds(1);
                SoundEngine.Instance.playEffect(21);

                destroySpell(0);
                break;

            //Atomic Ray (ID 27)
            case 27:
                // Atomic Ray runs for 1.15 + 0.75 = 1.9 s, with effect 21 at the 1.15 s mark,
                // before the damage cycle.
                spawnSpell(48, 800, 408);

                SoundEngine.Instance.playEffect(6);

                yield return new WaitForSeconds(1.15f);
                SoundEngine.Instance.playEffect(21);

                yield return new WaitForSeconds(0.75f);
                destroySpell(0);

                initDamageCycle();
                break;

            //Desert Wind (ID 28)
            case 28:
                if(playerSide()){
                    //Play a blue screen flash if you're using it from the battle command list.
                    for (int i = 0; i < 4; i++){
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(0, 120/255f, 248/255f);
                        SoundEngine.Instance.playEffect(9);
                        yield return new WaitForSeconds(0.2f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                        yield return new WaitForSeconds(0.2f);
                    }

                    SoundEngine.Instance.playEffect(21);

                } else {
                    //"Afterimage effect" for if the CPU is casting this spell.
                    MonsterSprite[1] = Instantiate(monsterSprite[GameManager.Instance.cpuTeam[GameManager.Instance.cpuTeam.Count-1].ID], new Vector3(MonsterSprite[0].transform.position.x, MonsterSprite[0].transform.position.y), Quaternion.identity);
                    MonsterSprite[2] = Instantiate(monsterSprite[GameManager.Instance.cpuTeam[GameManager.Instance.cpuTeam.Count-1].ID], new Vector3(MonsterSprite[0].transform.position.x, MonsterSprite[0].transform.position.y), Quaternion.identity);

                    // Both copies play their "damage" animation, and slot 1 is tinted blue at
                    // alpha 128/255, which is about half transparent.
                    MonsterSprite[1].GetComponent<Animator>().SetBool("damage", true);
                    MonsterSprite[2].GetComponent<Animator>().SetBool("damage", true);
                    MonsterSprite[1].GetComponent<SpriteRenderer>().color = new Color(0, 120/255f, 248/255f, 128/255f);

                    // Two loops of 8 steps at 0.125 s each play sound 9 sixteen times over 2 s.
                    // Within each step, the two position changes add up to zero.
                    for(int i = 0; i < 8; i++){
                        MonsterSprite[1].transform.position -= new Vector3(4, 0);
                        MonsterSprite[1].transform.position += new Vector3(4, 0);

                        SoundEngine.Instance.playEffect(9);
                        yield return new WaitForSeconds(0.125f);
                    }
                    for(int i = 0; i < 8; i++){
                        MonsterSprite[1].transform.position += new Vector3(4, 0);
                        MonsterSprite[1].transform.position -= new Vector3(4, 0);

                        SoundEngine.Instance.playEffect(9);
                        yield return new WaitForSeconds(0.125f);
                    }
                    SoundEngine.Instance.playEffect(21);

                    // Only the two copies are destroyed; `MonsterSprite[0]` itself is not touched
                    // by this case.
                    Destroy(MonsterSprite[1]);
                    Destroy(MonsterSprite[2]);
                }
                break;

            //Zombie Atk. (ID 29)
            case 29:
                if(playerSide()){
                    // The player side uses spell 4 and the other side spell 3, with the same
                    // timing. Three copies scaled to 0.8 appear 0.125 s apart in slots 0 to 2 and
                    // are removed 0.125 s apart, taking 1.375 s in all.
                    spawnSpell(4, 800, 408);
                    spellScale(0.8f, 0.8f);

                    SoundEngine.Instance.playEffect(25);
                    yield return new WaitForSeconds(0.125f);
                    spawnSpell(4, 800, 408, 1);
                    spellScale(0.8f, 0.8f, 1);

                    SoundEngine.Instance.playEffect(25);
                    yield return new WaitForSeconds(0.125f);
                    spawnSpell(4, 800, 408, 2);
                    spellScale(0.8f, 0.8f, 2);

                    SoundEngine.Instance.playEffect(25);

                    yield return new WaitForSeconds(0.475f);
                    SoundEngine.Instance.playEffect(31);

                    yield return new WaitForSeconds(0.4f);
                    destroySpell();
                    yield return new WaitForSeconds(0.125f);
                    destroySpell(1);
                    yield return new WaitForSeconds(0.125f);
                    destroySpell(2);
                } else {
                    spawnSpell(3, 800, 408);
                    spellScale(0.8f, 0.8f);

                    SoundEngine.Instance.playEffect(25);
                    yield return new WaitForSeconds(0.125f);
                    spawnSpell(3, 800, 408, 1);
                    spellScale(0.8f, 0.8f, 1);

                    SoundEngine.Instance.playEffect(25);
                    yield return new WaitForSeconds(0.125f);
                    spawnSpell(3, 800, 408, 2);
                    spellScale(0.8f, 0.8f, 2);

                    SoundEngine.Instance.playEffect(25);

                    yield return new WaitForSeconds(0.475f);
                    SoundEngine.Instance.playEffect(31);

                    yield return new WaitForSeconds(0.4f);
                    destroySpell();
                    yield return new WaitForSeconds(0.125f);
                    destroySpell(1);
                    yield return new WaitForSeconds(0.125f);
                    destroySpell(2);
                }
                
                initDamageCycle();
                break;

            //Berserk (ID 30)
            case 30:
                // Berserk is doubled with the background hidden for 1.5 s, and effect 25 plays
                // after the cleanup. No damage-cycle call is made here.
                spawnSpell(37, 800, 408);
                spellScale(2, 2);
                disableBG();

                SoundEngine.Instance.playEffect(28);

                yield return new WaitForSeconds(0.25f);
                SoundEngine.Instance.playEffect(19);

                yield return new WaitForSeconds(1.25f);

                enableBG();
                destroySpell();
                SoundEngine.Instance.playEffect(25);
                break;

            //Confuse (ID 31)
            case 31:
                // Confuse shows spell 33 at 0.8 scale for 3 s before the damage cycle.
                spawnSpell(33, 800, 408);
                spellScale(0.8f, 0.8f);

                SoundEngine.Instance.playEffect(19);
                yield return new WaitForSeconds(3);
                destroySpell();

                initDamageCycle();
                break;

            //Darkness (ID 33)
            case 33:
                // Darkness hides the background while spell 35 plays for 1.875 s.
                disableBG();

                spawnSpell(35, 800, 408);
                SoundEngine.Instance.playEffect(29);
                yield return new WaitForSeconds(1.875f);
                destroySpell();

                enableBG();
                break;

            //Weeper (ID 34)
            case 34:
                if(playerSide()){
                    // The player side gives four orange flashes with sound 0, 0.4 s each.
                    for (int i = 0; i < 4; i++){
                        GameManager.Instance.player.battleCam.backgroundColor = new Color(228/255f, 92/255f, 16/255f);
                        SoundEngine.Instance.playEffect(0);
                        yield return new WaitForSeconds(0.2f);
                        GameManager.Instance.player.battleCam.backgroundColor = Color.black;
                        yield return new WaitForSeconds(0.2f);
                    }
                }else{
                    // The other side runs `fuelCycle` twice. Each round waits 0.05 s, plays sound
                    // 0, and then waits frame by frame until `DAMAGEANIM` reads false before going
                    // on.
                    StartCoroutine(fuelCycle());
                    yield return new WaitForSeconds(0.05f);
                    SoundEngine.Instance.playEffect(0);
                    while(DAMAGEANIM){
                        yield return null;
                    }
                    StartCoroutine(fuelCycle());
                    yield return new WaitForSeconds(0.05f);
                    SoundEngine.Instance.playEffect(0);
                    while(DAMAGEANIM){
                        yield return null;
                    }
                }
                // Effect 21 plays on both sides after their animation.
                SoundEngine.Instance.playEffect(21);
                break;

            //Burning set (ID 35)
            case 35:
                // The background goes first. The monster is hidden 0.25 s later, when spell 50
                // appears, and effect 16 plus a camera shake come at 1.475 s. Everything is
                // restored at 1.675 s.
                disableBG();
                SoundEngine.Instance.playEffect(3);

                yield return new WaitForSeconds(0.25f);
                disableMonster();
                spawnSpell(50, 800, 400);
                yield return new WaitForSeconds(1.225f);
                SoundEngine.Instance.playEffect(16);

                cameraShake();

                yield return new WaitForSeconds(0.2f);
                destroySpell();
                enableMonster();
                enableBG();
                break;
            
            //Break anim. (ID 36)
            case 36:
                if(playerSide()){
                    // Both sides spawn spell 42 at y 424 and call `spellScale` three times, 0.25 s
                    // apart, with the y factor falling from 0.8 to 0.6 to 0.4. The non-player side
                    // first doubles the spell and hides the monster and background.
                    spawnSpell(42, 800, 424);

                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    spellScale(0.8f, 0.8f);

                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    spellScale(0.8f, 0.6f);

                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    spellScale(0.8f, 0.4f);

                } else {
                    spawnSpell(42, 800, 424);
                    spellScale(2, 2);
                    disableMonster();
                    disableBG();

                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    spellScale(0.8f, 0.8f);

                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    spellScale(0.8f, 0.6f);

                    SoundEngine.Instance.playEffect(28);
                    yield return new WaitForSeconds(0.25f);
                    spellScale(0.8f, 0.4f);

                    enableBG();
                    enableMonster();
                }
                // Effect 33 and the removal of slot 0 come after the 0.75 s squeeze on either
                // side.
                SoundEngine.Instance.playEffect(33);
                destroySpell();
                break;
        }
        // Every case that ends with `break`, and any ID that matches no case, reaches this reset.
        // Meteor Rain and the animations-off path clear the flag themselves before returning.
        BATTLESPELLANIM = false;
    }
}
