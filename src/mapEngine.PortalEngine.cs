/*
 * Moves the player between maps or to a new cell, and answers where-am-I questions about the
 * current map. portalEngine is a coroutine that fades out, places the player, rebuilds the map
 * only if it changes, sets lighting, then fades back in. WARPING and player.abletoMove stay locked
 * for the whole warp. safeSpace tests CURRENTMAP and the player's grid cell against fixed lists.
 * clearFeral removes FERAL-tagged objects, test sweeps a spell across every cell, and Awake
 * registers the instance and loads map data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public partial class mapEngine : MonoBehaviour
{
    /// <summary>
    /// Start this with StartCoroutine. y is a positive row and is stored negated, so y = 3 gives
    /// ppy = -3 and a world y of tileSize * -3 + 4.
    /// </summary>
    public IEnumerator portalEngine(int map, int x, int y, int direction = -1)
    {
        // These flags are cleared only after the fade-in finishes at the end.
        WARPING = true;
        player.abletoMove = false;
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true));
        // Polling screenFadeRunning each frame means the player is moved and the map rebuilt only
        // behind a fully faded screen.
        while (battleEngine.Instance.textureMNG.screenFadeRunning)
        {
            yield return null;
        }
        // Values 1 to 4 all call setDirection with the same value. The default of -1, or any other
        // value, keeps the current facing.
        switch(direction)
        {
            case 1:
            case 2:
            player.setDirection(direction);
            break;
            case 3:
            case 4:
            player.setDirection(direction);
            break;
            default:
            break;
        }
        player.ppy = y * -1;
        player.ppx = x;
        // A warp within the same map skips teardown, rebuild and the half-second wait, and only
        // moves the player.
        if(map != CURRENTMAP)
        {
            destroyMap();
            CURRENTMAP = map;
            buildMap();
            yield return new WaitForSeconds(0.5f);
        }
        // ppx and ppy are in tiles, so multiplying by tileSize gives world units. The extra 4
        // lifts the sprite on the y axis.
        player.transform.position = new Vector3((tileSize * player.ppx), (tileSize * player.ppy) + 4);
        GameManager.Instance.player.CameraPositionSetter(true);
        particleCheck();
        // Only the maps in this list turn on lights and lightColor after a warp.
        if(new[]{10,15,17,20,25,26,27}.Contains(CURRENTMAP))
        {
            lightsOn();
            battleEngine.Instance.textureMNG.lightColor();
        }
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false));
        while (battleEngine.Instance.textureMNG.screenFadeRunning)
        {
            yield return null;
        }
        player.abletoMove = true;
        WARPING = false;
    }
    /// <summary>
    /// Returns true if the whole map is listed, or if the player's cell matches one listed for that
    /// map. The first match returns. For example, map 24 with gridX 4 is true through gridX &gt;=
    /// 3, and map 23 with gridX 5 is true for any gridY.
    /// </summary>
    public bool safeSpace(){
        if(new[]{0,2,4,7,8,11,12,19,20,21,29}.Contains(CURRENTMAP))
        {
            return true;
        }
        if(Instance.CURRENTMAP == 1 && player.gridX == 0 && player.gridY == 0)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 1 && player.gridX == 2 && player.gridY == 3)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 1 && player.gridX == 2 && player.gridY == 5)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 1 && player.gridX == 2 && player.gridY == 9)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 3)
        {
            // && binds tighter than ||, so this matches cell (1,8) or cells (0,10) and (0,11).
            if (player.gridX == 1 && player.gridY == 8 || player.gridX == 0 && new[]{10,11}.Contains(player.gridY))
            {
                return true;
            }
            else if (player.gridX == 2 && player.gridY == 10)
            {
                return true;
            }
        }
        if(Instance.CURRENTMAP == 5)
        {
            // Every cell in row 0 of map 5 counts.
            if(player.gridY == 0)
            {
                return true;
            }
            else if (player.gridX == 0 && player.gridY == 3)
            {
                return true;
            }
        }
        if(Instance.CURRENTMAP == 6 && player.gridX == 1 && player.gridY == 0)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 9 && player.gridX == 4 && player.gridY == 0)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 13 && player.gridX == 0 && player.gridY == 0)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 14 && player.gridX == 0 && player.gridY == 4)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 14 && player.gridX == 1 && player.gridY == 4)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 14 && player.gridX == 3 && player.gridY == 6)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 16 && player.gridX == 2 && player.gridY == 2)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 16 && player.gridX == 1 && player.gridY == 0)
        {
            return true;
        }
        if(Instance.CURRENTMAP == 18)
        {
            if (player.gridX == 2 && player.gridY == 1)
            {
                return true;
            }
            else if (player.gridX == 2 && player.gridY == 2)
            {
                return true;
            }
            else if (player.gridX == 4 && player.gridY == 5)
            {
                return true;
            }
            else if(player.gridX == 5 && player.gridY == 0)
            {
                return true;
            }
            else if (player.gridX == 5 && player.gridY == 4)
            {
                return true;
            }
        }
        if(Instance.CURRENTMAP == 23)
        {
            if (player.gridX == 1 && player.gridY == 0)
            {
                return true;
            }
            else if (player.gridX == 4 && player.gridY == 2)
            {
                return true;
            } else if (player.gridX == 5 || (player.gridX == 4 && player.gridY == 1))
            {
                return true;
            }
        }
        if(Instance.CURRENTMAP == 24)
        {
            if(player.gridX >= 3)
            {
                return true;
            }
            else if (player.gridX == 0)
            {
                return true;
            }
            else if (player.gridX == 1 && player.gridY == 3)
            {
                return true;
            }
            else if (player.gridX == 2 && player.gridY == 0)
            {
                return true;
            }
        }
        if(Instance.CURRENTMAP == 25)
        {
            if(player.gridX == 0 && player.gridY == 4)
            {
                return true;
            }
        }
        if(Instance.CURRENTMAP == 28)
        {
            if (player.gridX == 2 && player.gridY == 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Resets feralCount to zero no matter how many objects were found.
    /// </summary>
    public void clearFeral(){
        GameObject[] feral = GameObject.FindGameObjectsWithTag("FERAL");

        foreach (GameObject g in feral)
        {
            Destroy(g);
        }
        GameManager.Instance.player.feralCount = 0;
    }

    /// <summary>
    /// Walks columns, then rows, placing the player's grid position at each cell and casting spell
    /// 4. It waits 0.025 seconds, then waits until spellActive clears before moving on. Only ppx
    /// and ppy change, not the transform.
    /// </summary>
    public IEnumerator test(){
        player.equippedSpell = 4;
        for(int i = 0; i < Instance.ALL_MAPS[CURRENTMAP].width;i++){
            for(int j = 0; j < Instance.ALL_MAPS[CURRENTMAP].height;j++){
                player.ppx = i;
                player.ppy = j * -1;
                StartCoroutine(player.castSpell());
                yield return new WaitForSeconds(0.025f);
                // Logs the cell just tried. ppy is shown negated, as it is stored.
                print("X: " + player.ppx + " Y: " + player.ppy);
                while(player.spellActive){yield return null;}
            }
        }
    }
    void Awake()
    {
        light = false;
        // Setting _instance here lets Instance, used in safeSpace and test, refer to this object
        // once Awake has run.
        _instance = this;
        npcTag = 0;
        loadMapData();
    }
}
