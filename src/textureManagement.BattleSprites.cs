/*
 * Drives the enemy-side battle visuals and the text built from bitmap characters.
 * destroyMonsterSprite blinks a monster sprite out and destroys it, and rearrangeSprites then
 * slides the surviving sprites into evenly spaced slots, skipping entries that have become null.
 * Three coroutines share the DAMAGEANIM flag and rotate colors on the battle camera's PaletteSwap
 * component. The targeting coroutines tint monster materials while battleEngine is in a transition
 * or in the target menu. setBMF builds text from per-character prefabs tagged HUD, which
 * removeMenu destroys later; the remaining helpers cap menu counts at four and map smith IDs to
 * offsets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class textureManagement : MonoBehaviour {

    #region DEALWITHMONSTER
    /// <summary>
    /// Runs as a coroutine. The number of living monsters comes from cpuTeam statuses, but sprites
    /// are found by skipping null MonsterSprite entries. There must therefore be at least
    /// monsterAlive non-null sprites, or the inner while loop indexes past the end of the array.
    /// </summary>
    public IEnumerator rearrangeSprites() {                                                                // REARRANGE ALL MONSTER SPRITES AFTER KILLING EITHER ONE OR MULTIPLE MONSTERS
        float lerpTime = 0.25f;
        int monsterAlive = 0;
        foreach(monster i in GameManager.Instance.cpuTeam) {
            if(i.hardStatus != status.OUT) {
                monsterAlive++;
            }
        }
        // Slot i takes the i-th surviving sprite in order: j steps past the destroyed sprites.
        for (int i = 0, j = 0; i < monsterAlive; i++, j++) {
            while (MonsterSprite[j] == null) j++;
            // Slot spacing divides 256 by the full team size plus one, not by the survivor count,
            // and the result is shifted right by 672. For example, with three monsters the spacing
            // is 256/4 = 64, so slots 0, 1 and 2 land at x = 736, 800 and 864. The y position is
            // always 400.
            float targetX = ((i + 1) * (256f / (GameManager.Instance.cpuTeam.Count + 1))) + 672;                 
            Vector3 startPos = MonsterSprite[j].transform.position;                                      
            Vector3 endPos = new Vector3(targetX, 400f);                                                      
            float startTime = Time.time;                                                                
            float endTime = startTime + lerpTime;                                                       
            // The loop exits before progress reaches 1, so the sprite is set on endPos after it.
            // Sprites move one after another, each taking about 0.25s.
            while (Time.time < endTime) {
                // Progress is snapped down to sixteenths, so the sprite moves in up to 16 visible
                // steps instead of gliding smoothly. For example, 0.1s into the 0.25s move gives
                // 0.4 * 16 = 6.4, which floors to 6/16 = 0.375.
                float percentage = Mathf.Floor(((Time.time - startTime) / lerpTime) * 16) / 16;           
                MonsterSprite[j].transform.position = Vector3.Lerp(startPos, endPos, percentage);             
                // Each step waits for the next physics tick, so how many steps are shown depends
                // on the fixed timestep as well as on lerpTime.
                yield return new WaitForFixedUpdate();                                                      
            }
            MonsterSprite[j].transform.position = endPos;
        }
    }
    #endregion
    #region DAMAGECYCLE
    #region DAMAGE
    public void damageCycle() {
        StartCoroutine(DamageCycle());
    }
    /// <summary>
    /// Takes about 29 rendered frames in palette steps (4 + 9 + 4 + 4 + 4 + 4), then holds for
    /// another 0.125s before it restores the camera.
    /// </summary>
    private IEnumerator DamageCycle() {
        // DAMAGEANIM is shared with fuelCycle and stoneCycle. If any of the three is already
        // running, a new request exits at once instead of stacking a second palette animation on
        // the same camera.
        if(DAMAGEANIM) yield break;
        DAMAGEANIM = true;
        // Only the sprite in slot 0 gets the damage animation flag, whichever monster was hit.
        MonsterSprite[0].GetComponent<Animator>().SetBool("damage", true);
        Color lightBlue = new Color(0.6431373f, 0.89411765f, 0.9882353f);
        Color red = redColor;
        Color darkRed = new Color(0.53333336f, 0.06666667f, 0.000f);
        Color black = Color.black;
        Color darkBlue = new Color(0.000f, 0.2509804f, 0.34509805f);
        Camera cam = GameManager.Instance.player.battleCam;
        // The swap stays enabled for the whole cycle and is switched off only at the end. The four
        // In values are the same in all three cycles; only the Out colors change.
        cam.GetComponent<PaletteSwap>().enabled = true;
        cam.GetComponent<PaletteSwap>().In0 = Color.white;
        cam.GetComponent<PaletteSwap>().In1 = new Color(0.6666667f, 0.6666667f, 0.6666667f);
        cam.GetComponent<PaletteSwap>().In2 = new Color(0.33333334f, 0.33333334f, 0.33333334f);
        cam.GetComponent<PaletteSwap>().In3 = new Color(0.000f, 0.1254902f, 0.000f);
        cam.GetComponent<PaletteSwap>().Out0 = lightBlue;
        cam.GetComponent<PaletteSwap>().Out1 = red;
        cam.GetComponent<PaletteSwap>().Out2 = darkRed;
        cam.GetComponent<PaletteSwap>().Out3 = black;

        // The countdown from 5 while frames > 1 yields four times, so this palette holds for four
        // frames. Setting the start to 1 or less would skip the wait entirely.
        int frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        // Each step shifts the Out colors by one position through a five-color ring: light blue,
        // red, dark red, black, dark blue. Every color moves down one slot and the next ring color
        // enters at Out3.
        cam.GetComponent<PaletteSwap>().Out0 = red;
        cam.GetComponent<PaletteSwap>().Out1 = darkRed;
        cam.GetComponent<PaletteSwap>().Out2 = black;
        cam.GetComponent<PaletteSwap>().Out3 = darkBlue;
        // Starting at 10 yields nine frames, so this second palette holds longest of all the
        // steps.
        frames = 10;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = darkRed;
        cam.GetComponent<PaletteSwap>().Out1 = black;
        cam.GetComponent<PaletteSwap>().Out2 = darkBlue;
        cam.GetComponent<PaletteSwap>().Out3 = lightBlue;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = black;
        cam.GetComponent<PaletteSwap>().Out1 = darkBlue;
        cam.GetComponent<PaletteSwap>().Out2 = lightBlue;
        cam.GetComponent<PaletteSwap>().Out3 = red;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = darkBlue;
        cam.GetComponent<PaletteSwap>().Out1 = lightBlue;
        cam.GetComponent<PaletteSwap>().Out2 = red;
        cam.GetComponent<PaletteSwap>().Out3 = darkRed;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        // This step sets the same colors as the opening step, so after five shifts the ring has
        // come full circle.
        cam.GetComponent<PaletteSwap>().Out0 = lightBlue;
        cam.GetComponent<PaletteSwap>().Out1 = red;
        cam.GetComponent<PaletteSwap>().Out2 = darkRed;
        cam.GetComponent<PaletteSwap>().Out3 = black;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        // The order of these steps matters. The animator flag is cleared first, the swap stays on
        // for another 0.125s and is then disabled, and DAMAGEANIM is released last. Because of
        // this, no other cycle can start while the camera is still swapped.
        MonsterSprite[0].GetComponent<Animator>().SetBool("damage", false);
        yield return new WaitForSeconds(0.125f);
        cam.GetComponent<PaletteSwap>().enabled = false;
        DAMAGEANIM = false;
    }
    #endregion
    #region FUEL
    /// <summary>
    /// Has the same timing, guard and shift pattern as DamageCycle. Its five-color ring is pearl,
    /// red, dark red, black and orange.
    /// </summary>
    private IEnumerator fuelCycle() {
        if(DAMAGEANIM) yield break;
        DAMAGEANIM = true;
        MonsterSprite[0].GetComponent<Animator>().SetBool("damage", true);
        Color pearl = new Color(0.9882353f, 0.8784314f, 0.65882355f);
        Color red = redColor;
        Color darkRed = new Color(0.53333336f, 0.06666667f, 0.000f);
        Color black = Color.black;
        Color orange = new Color(0.89411765f, 0.36078432f, 0.0627451f);
        Camera cam = GameManager.Instance.player.battleCam;
        cam.GetComponent<PaletteSwap>().enabled = true;
        cam.GetComponent<PaletteSwap>().In0 = Color.white;
        cam.GetComponent<PaletteSwap>().In1 = new Color(0.6666667f, 0.6666667f, 0.6666667f);
        cam.GetComponent<PaletteSwap>().In2 = new Color(0.33333334f, 0.33333334f, 0.33333334f);
        cam.GetComponent<PaletteSwap>().In3 = new Color(0.000f, 0.1254902f, 0.000f);
        cam.GetComponent<PaletteSwap>().Out0 = pearl;
        cam.GetComponent<PaletteSwap>().Out1 = red;
        cam.GetComponent<PaletteSwap>().Out2 = darkRed;
        cam.GetComponent<PaletteSwap>().Out3 = black;

        int frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = red;
        cam.GetComponent<PaletteSwap>().Out1 = darkRed;
        cam.GetComponent<PaletteSwap>().Out2 = black;
        cam.GetComponent<PaletteSwap>().Out3 = orange;
        frames = 10;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = darkRed;
        cam.GetComponent<PaletteSwap>().Out1 = black;
        cam.GetComponent<PaletteSwap>().Out2 = orange;
        cam.GetComponent<PaletteSwap>().Out3 = pearl;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = black;
        cam.GetComponent<PaletteSwap>().Out1 = orange;
        cam.GetComponent<PaletteSwap>().Out2 = pearl;
        cam.GetComponent<PaletteSwap>().Out3 = red;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = orange;
        cam.GetComponent<PaletteSwap>().Out1 = pearl;
        cam.GetComponent<PaletteSwap>().Out2 = red;
        cam.GetComponent<PaletteSwap>().Out3 = darkRed;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = pearl;
        cam.GetComponent<PaletteSwap>().Out1 = red;
        cam.GetComponent<PaletteSwap>().Out2 = darkRed;
        cam.GetComponent<PaletteSwap>().Out3 = black;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        MonsterSprite[0].GetComponent<Animator>().SetBool("damage", false);
        yield return new WaitForSeconds(0.125f);
        cam.GetComponent<PaletteSwap>().enabled = false;
        DAMAGEANIM = false;
    }
    #endregion
    #region STONE
    /// <summary>
    /// Has the same timing, guard and shift pattern as DamageCycle, using a ring of pearl, gray,
    /// mid gray, black and brown.
    /// </summary>
    private IEnumerator stoneCycle() {
        if(DAMAGEANIM) yield break;
        DAMAGEANIM = true;
        MonsterSprite[0].GetComponent<Animator>().SetBool("damage", true);
        Color pearl = new Color(0.9882353f, 0.8784314f, 0.65882355f);
        // 188/255 equals 0.7372549, so all three channels match and the result is a neutral gray.
        Color gray = new Color(0.7372549f, 0.7372549f, 188.000f / 255.000f);
        Color midGray = new Color(0.4862745f, 0.4862745f, 0.4862745f);
        Color black = Color.black;
        Color brown = new Color(0.6745098f, 0.4862745f, 0.000f);
        Camera cam = GameManager.Instance.player.battleCam;
        cam.GetComponent<PaletteSwap>().enabled = true;
        cam.GetComponent<PaletteSwap>().In0 = Color.white;
        cam.GetComponent<PaletteSwap>().In1 = new Color(0.6666667f, 0.6666667f, 0.6666667f);
        cam.GetComponent<PaletteSwap>().In2 = new Color(0.33333334f, 0.33333334f, 0.33333334f);
        cam.GetComponent<PaletteSwap>().In3 = new Color(0.000f, 0.1254902f, 0.000f);
        cam.GetComponent<PaletteSwap>().Out0 = pearl;
        cam.GetComponent<PaletteSwap>().Out1 = gray;
        cam.GetComponent<PaletteSwap>().Out2 = midGray;
        cam.GetComponent<PaletteSwap>().Out3 = black;

        int frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = gray;
        cam.GetComponent<PaletteSwap>().Out1 = midGray;
        cam.GetComponent<PaletteSwap>().Out2 = black;
        cam.GetComponent<PaletteSwap>().Out3 = brown;
        frames = 10;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = midGray;
        cam.GetComponent<PaletteSwap>().Out1 = black;
        cam.GetComponent<PaletteSwap>().Out2 = brown;
        cam.GetComponent<PaletteSwap>().Out3 = pearl;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = black;
        cam.GetComponent<PaletteSwap>().Out1 = brown;
        cam.GetComponent<PaletteSwap>().Out2 = pearl;
        cam.GetComponent<PaletteSwap>().Out3 = gray;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = brown;
        cam.GetComponent<PaletteSwap>().Out1 = pearl;
        cam.GetComponent<PaletteSwap>().Out2 = gray;
        cam.GetComponent<PaletteSwap>().Out3 = midGray;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        cam.GetComponent<PaletteSwap>().Out0 = pearl;
        cam.GetComponent<PaletteSwap>().Out1 = gray;
        cam.GetComponent<PaletteSwap>().Out2 = midGray;
        cam.GetComponent<PaletteSwap>().Out3 = black;
        frames = 5;
        while (frames > 1) {
            frames--;
            yield return null;
        }
        MonsterSprite[0].GetComponent<Animator>().SetBool("damage", false);
        yield return new WaitForSeconds(0.125f);
        cam.GetComponent<PaletteSwap>().enabled = false;
        DAMAGEANIM = false;
    }
    #endregion
    #endregion    
    #region BMF
    /// <summary>
    /// Builds a text string from prefab instances, one GameObject per character, and stores them in
    /// BitMapCharacters at the character's index. The string may not be longer than
    /// BitMapCharacters. The input is uppercased first, so lowercase letters use the same prefabs
    /// as capitals.
    /// </summary>
    public void setBMF(string display, int x, int y) {
        string disp = display.ToUpper();
        Vector3 pos = GameManager.Instance.player.transform.position;
        // The first character is placed x units left of and y units above the player's current
        // position.
        pos.x -= x;
        pos.y += y;
        int space = 0;
        for (int i = 0; i < disp.Length; i++) {
            // Starting from the second character, the pen moves right by the width of the previous
            // character. The first character uses space = 0 and sits exactly at the start
            // position.
            pos.x += space;
            switch (disp[i]) {
                case '0':
                    // Digits map straight to prefab indices 0 to 9.
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[0], pos, Quaternion.identity);
                    break;

                case '1':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[1], pos, Quaternion.identity);
                    break;

                case '2':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[2], pos, Quaternion.identity);
                    break;

                case '3':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[3], pos, Quaternion.identity);
                    break;

                case '4':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[4], pos, Quaternion.identity);
                    break;

                case '5':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[5], pos, Quaternion.identity);
                    break;

                case '6':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[6], pos, Quaternion.identity);
                    break;

                case '7':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[7], pos, Quaternion.identity);
                    break;

                case '8':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[8], pos, Quaternion.identity);
                    break;

                case '9':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[9], pos, Quaternion.identity);
                    break;

                case 'A':
                    // Letters follow the digits, from A at index 10 to Z at index 35. For example,
                    // "HP" uses prefabs 17 and 25.
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[10], pos, Quaternion.identity);
                    break;

                case 'B':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[11], pos, Quaternion.identity);
                    break;

                case 'C':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[12], pos, Quaternion.identity);
                    break;

                case 'D':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[13], pos, Quaternion.identity);
                    break;

                case 'E':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[14], pos, Quaternion.identity);
                    break;

                case 'F':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[15], pos, Quaternion.identity);
                    break;

                case 'G':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[16], pos, Quaternion.identity);
                    break;

                case 'H':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[17], pos, Quaternion.identity);
                    break;

                case 'I':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[18], pos, Quaternion.identity);
                    break;

                case 'J':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[19], pos, Quaternion.identity);
                    break;

                case 'K':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[20], pos, Quaternion.identity);
                    break;

                case 'L':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[21], pos, Quaternion.identity);
                    break;

                case 'M':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[22], pos, Quaternion.identity);
                    break;

                case 'N':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[23], pos, Quaternion.identity);
                    break;

                case 'O':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[24], pos, Quaternion.identity);
                    break;

                case 'P':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[25], pos, Quaternion.identity);
                    break;

                case 'Q':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[26], pos, Quaternion.identity);
                    break;

                case 'R':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[27], pos, Quaternion.identity);
                    break;

                case 'S':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[28], pos, Quaternion.identity);
                    break;

                case 'T':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[29], pos, Quaternion.identity);
                    break;

                case 'U':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[30], pos, Quaternion.identity);
                    break;

                case 'V':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[31], pos, Quaternion.identity);
                    break;

                case 'W':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[32], pos, Quaternion.identity);
                    break;

                case 'X':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[33], pos, Quaternion.identity);
                    break;

                case 'Y':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[34], pos, Quaternion.identity);
                    break;

                case 'Z':
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[35], pos, Quaternion.identity);
                    break;

                default:
                    // Any other character, such as a space or punctuation, creates prefab 37 with
                    // its renderer hidden. The object still exists, gets the HUD tag and advances
                    // the pen by its width, so it works as a blank of that size.
                    BitMapCharacters[i] = Instantiate(bitMapCharacters[37], pos, Quaternion.identity);
                    BitMapCharacters[i].GetComponent<Renderer>().enabled = false;
                    break;
            }
            // The HUD tag is what lets removeMenu find and destroy these characters later.
            BitMapCharacters[i].tag = "HUD";
            // The width is cast to int, which truncates it; for example, a glyph 7.9 units wide
            // advances the next one by 7.
            space = (int)BitMapCharacters[i].GetComponent<Renderer>().bounds.size.x;
        }
    }
    #endregion
    #region BATTLE
    public void removeMenu() {
        // Destroys every object tagged HUD in the scene, including all characters made by setBMF.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("HUD")) {
            Destroy(i);
        }
    }
    /// <summary>
    /// Blinks the sprite with intervals that get shorter: four of 0.1s, then 0.05s, 0.025s, 0.01s
    /// and 0.005s, about 0.49s in all. It then destroys the sprite object. The sprite must still
    /// exist when the coroutine starts.
    /// </summary>
    public IEnumerator destroyMonsterSprite(int ID) {
        SpriteRenderer image = MonsterSprite[ID].GetComponent<SpriteRenderer>();
        image.enabled = false;
        yield return new WaitForSeconds(0.1f);
        image.enabled = true;
        yield return new WaitForSeconds(0.1f);
        image.enabled = false;
        yield return new WaitForSeconds(0.1f);
        image.enabled = true;
        yield return new WaitForSeconds(0.1f);
        image.enabled = false;
        yield return new WaitForSeconds(0.05f);
        image.enabled = true;
        yield return new WaitForSeconds(0.025f);
        image.enabled = false;
        yield return new WaitForSeconds(0.01f);
        image.enabled = true;
        yield return new WaitForSeconds(0.005f);
        // After the object is destroyed, Unity's overloaded equality makes this slot compare equal
        // to null. That is the condition rearrangeSprites uses to skip a destroyed sprite.
        Destroy(MonsterSprite[ID]);
    }
    public void clearMonsterSprite() {
        // Finds monsters by the MONSTER tag rather than through MonsterSprite, so untracked
        // objects with that tag are destroyed too. The array entries then compare equal to null.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("MONSTER")) {
            Destroy(i);
        }
    }
    #endregion
    #region TARGET
    /// <summary>
    /// The renderers are gathered once at the start. Monsters created or destroyed while the
    /// coroutine waits are not picked up when colors are restored.
    /// </summary>
    public IEnumerator shadeAllmonsters() {
        GameObject[] obj = GameObject.FindGameObjectsWithTag("MONSTER");
        Renderer[] selected = new Renderer[obj.Length];
        for (int i = 0; i < obj.Length; i++) {
            selected[i] = obj[i].GetComponent<Renderer>();
        }
        foreach (Renderer i in selected) {
            // Assigning through .material gives each renderer its own material instance, so
            // tinting one monster does not recolor the shared material.
            i.material.color = Color.black;
        }
        // The monsters stay black for as long as battleEngine reports a transition, polled once
        // per frame, and then stay black for another 0.125s.
        while (battleEngine.Instance.inTransition) {
            yield return null;
        }
        yield return new WaitForSeconds(0.125f);
        foreach (Renderer j in selected) {
            j.material.color = Color.white;
        }
    }
    /// <summary>
    /// Keeps blinking the current target while the battle is in the decision state with the target
    /// menu open. It stops at the next check after either condition changes.
    /// </summary>
    public IEnumerator selectSprite() {
        Renderer sprite = MonsterSprite[battleEngine.Instance.targetOption].GetComponent<Renderer>();
        while (battleEngine.Instance.menuSwitch == battleEngine.MENUSTATE.TARGET && battleEngine.Instance.currentState == battleEngine.BATTLESTATE.DECISION) {
            // Indices into cpuTeam and MonsterSprite are treated as the same here. Monsters marked
            // OUT are skipped because their sprites may already be destroyed.
            for(int i = 0; i < GameManager.Instance.cpuTeam.Count; i++) {
                if(GameManager.Instance.cpuTeam[i].hardStatus != status.OUT) {
                    sprite = MonsterSprite[i].GetComponent<Renderer>();
                    sprite.material.color = Color.white;
                }
            }
            // Each pass has four phases of 0.1s each: all white, then the target grey, black and
            // grey again, so the target blinks once every 0.4s. Monsters that are not targeted are
            // forced to white in every phase.
            yield return new WaitForSeconds(0.1f);
            for (int i = 0; i < GameManager.Instance.cpuTeam.Count; i++) {
                if (GameManager.Instance.cpuTeam[i].hardStatus != status.OUT) {
                    sprite = MonsterSprite[i].GetComponent<Renderer>();
                    // targetOption is read again in every phase, so moving the selection shows up
                    // within at most 0.1s without restarting the coroutine.
                    if (i == battleEngine.Instance.targetOption) {
                        sprite.material.color = Color.grey;
                    }
                    else {
                        sprite.material.color = Color.white;
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
            for (int i = 0; i < GameManager.Instance.cpuTeam.Count; i++) {
                if (GameManager.Instance.cpuTeam[i].hardStatus != status.OUT) {
                    sprite = MonsterSprite[i].GetComponent<Renderer>();
                    if (i == battleEngine.Instance.targetOption) {
                        sprite.material.color = Color.black;
                    }
                    else {
                        sprite.material.color = Color.white;
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
            for (int i = 0; i < GameManager.Instance.cpuTeam.Count; i++) {
                if (GameManager.Instance.cpuTeam[i].hardStatus != status.OUT) {
                    sprite = MonsterSprite[i].GetComponent<Renderer>();
                    if (i == battleEngine.Instance.targetOption) {
                        sprite.material.color = Color.grey;
                    }
                    else {
                        sprite.material.color = Color.white;
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        // When the loop ends, every surviving monster is set back to white, so no sprite is left
        // tinted grey or black.
        for (int i = 0; i < GameManager.Instance.cpuTeam.Count; i++) {
            if (GameManager.Instance.cpuTeam[i].hardStatus != status.OUT) {
                sprite = MonsterSprite[i].GetComponent<Renderer>();
                sprite.material.color = Color.white;
            }
        }
    }
    #endregion
    #region MENUS
    #region SPELLS
    /// <summary>
    /// Caps the selected team member's spell count at 4; for example, 7 spells give 4 and 2 give 2.
    /// The underlying count is called twice when it is 4 or less.
    /// </summary>
    private int getSpellCount() {
        if(GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpellCount() <= 4) {
            return GameManager.Instance.player.team[battleEngine.Instance.pickSwitch].getSpellCount();
        }
        return 4;
    }
    #endregion
    #region SHOP
    /// <summary>
    /// Caps the shop item count at 4, in the same way as getSpellCount.
    /// </summary>
    private int getShopCount() {
        if(GameManager.Instance.getShopItemsCount() <= 4) {
            return GameManager.Instance.getShopItemsCount();
        }
        return 4;
    }
    #endregion
    #region SMITH
    /// <summary>
    /// Caps the smith item count at 4.
    /// </summary>
    private int getSmithCount() {
        if(GameManager.Instance.getSmithItemsCount() <= 4) {
            return GameManager.Instance.getSmithItemsCount();
        }
        return 4;
    }
    #endregion
    #region ITEM
    /// <summary>
    /// Caps the player's item count at 4.
    /// </summary>
    private int getItemCount() {
        if(GameManager.Instance.player.getItemCount() <= 4) {
            return GameManager.Instance.player.getItemCount();
        }
        return 4;
    }
    #endregion
    #region HELPER
    /// <summary>
    /// Maps a smith ID to an (x, y) pair where both values are multiples of 0x10. Any ID not listed
    /// returns (0, 0). For example, ID 9 gives (0x40, 0x50), which is (64, 80).
    /// </summary>
    private Vector2 getSmithIcon(int ID) {
        int x = 0;
        int y = 0;
        switch (ID) {
            case 5:
                x = 0x20;
                y = 0x50;
                break;
            case 2:
            // IDs 2 and 6 fall through to the same case, so they return the same offsets.
            case 6:
                x = 0x30;
                y = 0x50;
                break;
            case 7:
                // Cases that set only one coordinate leave the other at its initial 0; ID 7 gives
                // (0, 0x50).
                y = 0x50;
                break;
            case 8:
                x = 0x10;
                y = 0x50;
                break;
            case 9:
                x = 0x40;
                y = 0x50;
                break;
            case 10:
                y = 0x40;
                break;
            case 11:
                x = 0x10;
                y = 0x40;
                break;
            case 12:
                x = 0x20;
                y = 0x40;
                break;
            case 13:
                x = 0x40;
                y = 0x30;
                break;
            case 14:
                // This sets y to 0, its initial value, so ID 14 returns (0, 0), the same as an ID
                // that is not listed.
                y = 0x00;
                break;
            case 15:
                x = 0x30;
                y = 0x40;
                break;
            case 16:
                x = 0x40;
                y = 0x40;
                break;
            case 17:
                x = 0x50;
                y = 0x20;
                break;
            case 18:
                x = 0x50;
                y = 0x40;
                break;
            case 24:
                y = 0x30;
                break;
            case 25:
                x = 0x10;
                y = 0x30;
                break;
            case 26:
                x = 0x20;
                y = 0x30;
                break;
            case 27:
                x = 0x30;
                y = 0x30;
                break;
            case 28:
                x = 0x50;
                y = 0x30;
                break;
            case 29:
                y = 0x20;
                break;
            case 30:
                x = 0x10;
                y = 0x20;
                break;
            case 31:
                x = 0x20;
                y = 0x20;
                break;
            case 32:
                x = 0x30;
                y = 0x20;
                break;
            case 33:
                x = 0x40;
                y = 0x20;
                break;
            case 34:
                y = 0x10;
                break;
        }
        return new Vector2(x, y);
    }
    #endregion
    #endregion
}
