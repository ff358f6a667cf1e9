/*
 * Holds the texture manager's screen-layout values and asset arrays, and fits text and game area
 * to the current screen. On Start it records a 16-pixel unit at a 160 by 144 reference and calls
 * res_Settings, which picks a scale from the aspect ratio and sets the hexis and battleHexis font
 * size and offset, GameSize and the margins that centre the game area.
 */
using UnityEngine;
using System.Collections;

public partial class textureManagement : MonoBehaviour
{
	float widthResolution;
	float heightResolution;

	Color fontBG = new Color(62f/255f, 62f/255f, 62f/255f);

	public Sprite[] battleBackgrounds = new Sprite[15];

	GameObject[] BattleSpells = new GameObject[55];
	public Material[] TransitionMaterial = new Material[5];

	GameObject[] MonsterSprite = new GameObject[50];
	GameObject[] FeralSprite = new GameObject[40];

	public GameObject[] particleObjects = new GameObject[3];

	GameObject[] HudMap = new GameObject[10];
	GameObject[] BitMapCharacters = new GameObject[37];

	/// <summary>
	/// Steps cRoll from -1 to 7 four seconds apart, about 36 seconds; a call while CREDITROLL is
	/// set ends at once.
	/// </summary>
	public IEnumerator creditRoll()
    {
		if (CREDITROLL) yield break;
		CREDITROLL = true;
		for (int i = -1; i < 8; i++)
        {
			cRoll = i;
			yield return new WaitForSeconds(4f);
        }
		CREDITROLL = false;
    }

	Color redColor = new Color(248f/255f, 56f/255f, 0f);
	Color brownColor = new Color(172f/255f, 124f/255f, 0f);
	Color darkBlueColor = new Color(0, 0, 188f/255f);
	Color darkBrownColor = new Color(80f/255f, 48f/255f, 0f);
	Color lightGray = new Color(188f/255f, 188f/255f, 188f/255f);
	Color darkGray = new Color(64f/255f, 64f/255f, 64f/255f);
	public void res_Settings()
    {
		float screenHeight = Screen.height;
		float screenWidth = Screen.width;

		Debug.Log(System.Math.Ceiling(749f/1000f));
		Debug.Log(System.Math.Ceiling(100*screenHeight/screenWidth));

		// True for 4:3 screens: 1280x960 gives exactly 75, while 1920x1080 gives 57 and takes the
		// else branch.
		if (System.Math.Ceiling((float)Screen.height / Screen.width * 100) == 75) {

			float scale = .75f;
			Debug.Log("12:10 resolution");
			// At 960 high the font size is 960/144*12 = 80.
			hexis.fontSize = battleHexis.fontSize = (int)(Screen.height / 144f * (16f * scale));
			hexis.contentOffset = battleHexis.contentOffset = new Vector2(0, Screen.height / 144f * scale * -4.5f);

			GameSize = Screen.height / 144f * scale;

			// At 1280x960 the game area is 800 wide, so dynamicX is 240.
			int gameWidth = (int)(System.Math.Round(Screen.height * 1.111111f * scale));
			Debug.Log(gameWidth);
			dynamicX = (Screen.width - gameWidth) / 2f;
			// At 960 high this is 120.
			dynamicY = Screen.height * .25f / 2;
			GameManager.Instance.player.playerCam.orthographicSize = GameManager.Instance.player.battleCam.orthographicSize = 96f;
			Debug.Log(GameManager.Instance.player.playerCam.orthographicSize);
		}
        else
        {

			// Integer division: at 1080 high the font size is 7*16 = 112, while GameSize below is
			// 7.5.
			hexis.fontSize = battleHexis.fontSize = Screen.height / 144 * 16;
			hexis.contentOffset = battleHexis.contentOffset = new Vector2(0, Screen.height / 144f * -4.5f);

			GameSize = Screen.height / 144f;

			// At 1920x1080 the game area is 1200 wide and dynamicX is 360.
			int gameWidth = (int)(System.Math.Round(Screen.height * 1.111111f));
			Debug.Log(gameWidth);
			dynamicX = (Screen.width - gameWidth) / 2f;

		}
		SelectZ = -1;
	}

	void Start()
	{
		// At 1920x1080 these are 192 and 120.
		widthResolution = Screen.width / 160f * 16f;
		heightResolution = Screen.height / 144f * 16f;
		res_Settings();
	}

	void Update()
	{
		
	}

	int gameMessageIcon = -1;
	public string[] textLines = new string[3];
}
