// Stands in for the game's missing Unity scene: builds in code the objects, components, inspector
// fields and prefabs that the scripts in src expect, with blank placeholder art and sound.
// Nothing is drawn or heard.
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public static class SceneBuilder
{
    // Prefab and asset array lengths: one past the largest index the code (or the map data) uses.
    public const int Tiles = 250, Scenes = 22, NPCs = 63, Ferals = 38, BattleSpells = 59, MonsterSprites = 40,
        Glyphs = 38, HudElements = 35, Tracks = 25, Effects = 47;

    static Transform prefabs; // inactive holder: its children are the prefabs, never awake, never found

    public static void Build()
    {
        var roots = new System.Collections.Generic.List<GameObject>();
        GameObject Root(string name) { var go = new GameObject(name); go.SetActive(false); roots.Add(go); return go; }
        prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);

        // The player: child 0 the lantern, child 1 the sprite "Player" with the walking Animator.
        var playerObj = Root("Player");
        Child(playerObj, "light").AddComponent<Animator>();
        var body = Child(playerObj, "Player");
        var bodySprite = body.AddComponent<SpriteRenderer>();
        body.AddComponent<Animator>();
        var player = playerObj.AddComponent<PlayerManager>();
        // One tile, on the player's cell: the object stands offset units above it.
        Box(playerObj).offset = new Vector2(0, -player.offset);

        // Cameras: the map camera has exactly two children, one of them the "SpriteLight" camera.
        var playerCamObj = Root("playerCam");
        player.playerCam = playerCamObj.AddComponent<Camera>();
        playerCamObj.AddComponent<SpriteLightKitImageEffect>();
        Child(playerCamObj, "SpriteLight").AddComponent<Camera>();
        Child(playerCamObj, "lightMask");
        var battleCamObj = Root("battleCam");
        player.battleCam = battleCamObj.AddComponent<Camera>();
        var blit = battleCamObj.AddComponent<SimpleBlit>();
        battleCamObj.AddComponent<PaletteSwap>();
        player.battleTransition = blit;
        player.keySpellObj = Prefabs("keySpell", 5, null);
        Root("battleBackground").AddComponent<SpriteRenderer>();

        // The canvas with the text writer and the seven pad buttons (the intro turns on the pair that fits the screen).
        var canvasObj = Root("Canvas");
        var writer = Child(canvasObj, "writer").AddComponent<Text>();
        var buttons = new GameObject[7];
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i] = Child(canvasObj, "button" + i);
            buttons[i].SetActive(false);
        }

        var gmObj = Root("GameManager");
        var gm = gmObj.AddComponent<GameManager>();
        gm.TEXTDB = gmObj.AddComponent<textDB>();
        gm.player = player;
        gm.playersprite = bodySprite;
        gm.writer = writer;
        gm.gameCanvas = canvasObj.AddComponent<Canvas>();
        gm.buttons = buttons;

        // After GameManager, so SoundEngine.Start puts on its sources the volumes that
        // GameManager.Start has read from the options file.
        var soundObj = Root("SoundEngine");
        soundObj.AddComponent<AudioSource>(); // music
        soundObj.AddComponent<AudioSource>(); // effects
        var sound = soundObj.AddComponent<SoundEngine>();
        sound.SoundTrack = Clips("track", Tracks);
        sound.SoundFX = Clips("sfx", Effects);

        var menu = Root("mainMenu").AddComponent<mainMenu>();

        var screenEffects = new[] { Mat("screenEffect0"), Mat("screenEffect1") };
        blit.TransitionMaterial = screenEffects[0];
        var textureMNG = Root("textureManagement").AddComponent<textureManagement>();
        textureMNG.hexis = new GUIStyle();
        textureMNG.battleHexis = new GUIStyle();
        textureMNG.battleTransition = blit;
        textureMNG.mainMenu = menu;
        textureMNG.selector = Tex("selector");
        textureMNG.battleSpells = Prefabs("battleSpell", BattleSpells, "BATTLE SPELLS");
        textureMNG.battleSpells[32].AddComponent<Animator>();
        textureMNG.battleSpells[36].AddComponent<Animator>();
        textureMNG.TransitionTextures = Texs("transition", 4);
        textureMNG.monsterSprite = Prefabs("monster", MonsterSprites, "MONSTER");
        foreach (var m in textureMNG.monsterSprite) m.AddComponent<Animator>();
        textureMNG.feralSprite = Prefabs("feral", Ferals, "FERAL");
        for (int k = 0; k < Ferals; k++) {
            textureMNG.feralSprite[k].AddComponent<NPC>().ID = 400 + k;
            Box(textureMNG.feralSprite[k]); // touching the player starts the battle
        }
        textureMNG.screenEffects = screenEffects;
        textureMNG.hudElements = Texs("hud", HudElements);
        textureMNG.bitMapCharacters = Prefabs("glyph", Glyphs, null);
        for (int k = 0; k < 15; k++) textureMNG.battleBackgrounds[k] = Spr("battleBackground" + k);
        for (int k = 0; k < 5; k++) textureMNG.TransitionMaterial[k] = Mat("transition" + k);
        textureMNG.particleObjects = new[] { Prefab("particle0", null, false), Prefab("particle1", null, false), Prefab("particle2", null, false) };

        var battleObj = Root("battleEngine");
        battleObj.AddComponent<battleEngine>().textureMNG = textureMNG;

        var map = Root("mapEngine").AddComponent<mapEngine>();
        map.player = player;
        map.tileSize = 16;
        map.Tiles = Prefabs("tile", Tiles, "MAP");
        foreach (var t in map.Tiles) t.AddComponent<tileData>();
        Child(map.Tiles[87], "windowlight").AddComponent<SpriteRenderer>();
        Child(map.Tiles[88], "windowlight").AddComponent<SpriteRenderer>();
        map.Scene = Prefabs("scene", Scenes, "BACKGROUND");
        foreach (int k in new[] { 8, 10, 17 }) map.Scene[k].AddComponent<Animator>();
        map.NPC = Prefabs("npc", NPCs, "NPC");
        for (int k = 0; k < NPCs; k++) {
            var n = map.NPC[k];
            n.AddComponent<Animator>();
            n.AddComponent<NPC>().ID = 257 + k;
        }
        // Characters drawn off their cell keep sprite and Animator on a child.
        foreach (int id in new[] { 265, 268, 269, 270, 271, 272, 278, 281, 283, 284, 288, 291, 305, 307, 308, 309, 310, 311, 314 }) {
            var c = Child(map.NPC[id - 257], "sprite");
            c.AddComponent<SpriteRenderer>();
            c.AddComponent<Animator>();
        }
        Child(map.NPC[273 - 257], "spotlight").SetActive(false);
        Child(map.NPC[274 - 257], "spotlight").SetActive(false);
        // The blocks that fireBlock turns carry no NPC, so touching one hurts the player.
        for (int i = 0; i < 3; i++) {
            var block = Child(map.NPC[313 - 257], "block" + i);
            block.AddComponent<SpriteRenderer>();
            Box(block);
        }

        var input = Root("Input_Manager").AddComponent<Input_Manager>();
        input.player = player;
        input.textureMNG = textureMNG;
        input.mainMenu = menu;
        input.MapEngine = map;

        foreach (var go in roots) go.SetActive(true);
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // A tile-sized trigger box: objects in neighbouring cells do not touch.
    static Collider2D Box(GameObject go)
    {
        var box = go.AddComponent<Collider2D>();
        box.size = new Vector2(16, 16);
        return box;
    }

    static GameObject Prefab(string name, string tag, bool sprite = true)
    {
        var go = new GameObject(name);
        go.transform.parent = prefabs;
        if (tag != null) go.tag = tag;
        if (sprite) go.AddComponent<SpriteRenderer>().sprite = Spr(name);
        return go;
    }

    static GameObject[] Prefabs(string name, int count, string tag)
    {
        var all = new GameObject[count];
        for (int i = 0; i < count; i++) all[i] = Prefab(name + i, tag);
        return all;
    }

    static Texture2D Tex(string name) { return new Texture2D(16, 16) { name = name }; }

    static Texture2D[] Texs(string name, int count)
    {
        var all = new Texture2D[count];
        for (int i = 0; i < count; i++) all[i] = Tex(name + i);
        return all;
    }

    static Sprite Spr(string name) { return Sprite.Create(Tex(name), new Rect(0, 0, 16, 16), new Vector2(0.5f, 0.5f), 1f); }

    static Material Mat(string name) { return new Material(Shader.Find("Sprites/Default")) { name = name }; }

    static AudioClip[] Clips(string name, int count)
    {
        var all = new AudioClip[count];
        for (int i = 0; i < count; i++) all[i] = AudioClip.Create(name + i, 44100, 1, 44100, false); // one second
        return all;
    }
}
