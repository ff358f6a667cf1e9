/*
 * Draws up to six team member names in a two-column, three-row grid laid out on a fixed 512x384
 * canvas and scaled to the screen. Each OnGUI call looks up the Player object's team anew.
 */
using UnityEngine;

public class TeamList : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }


    /// <summary>
    /// Layout size the label positions assume; a 1024x768 screen gives both ratios 2.
    /// </summary>
    private float original_height = 384;
    private float original_width = 512;

    public Font tlFont;
    public Color color;

    public Rect place1;
    public GUIStyle style;
    void OnGUI()
    {

        float resRatioX = Screen.width / original_width;
        float resRatioY = Screen.height / original_height;
        // Scales every later GUI call, so positions stay in 512x384 units.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(resRatioX,resRatioY, 1));

        GUI.skin.font = tlFont;
        GUI.color = color;

        PlayerManager pm = GameObject.Find("Player").GetComponent<PlayerManager>();

        // Left column at x 252, right at 496; rows at y 55, 149 and 242. A null name leaves its
        // slot blank.
        if(pm.team[0].name != null)
            GUI.Label(new Rect(252, 55, 0, 0), pm.team[0].name, style);
            
        if(pm.team[1].name != null)
            GUI.Label(new Rect(496, 55, 0, 0), pm.team[1].name, style);

        if(pm.team[2].name != null)
            GUI.Label(new Rect(252, 149, 0, 0), pm.team[2].name, style);

        if(pm.team[3].name != null)
            GUI.Label(new Rect(496, 149, 0, 0), pm.team[3].name, style);

        if(pm.team[4].name != null)
            GUI.Label(new Rect(252, 242, 0, 0), pm.team[4].name, style);

        if(pm.team[5].name != null)
            GUI.Label(new Rect(496, 242, 0, 0), pm.team[5].name, style);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
