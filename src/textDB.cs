using UnityEngine;

/// <summary>
/// The game's text table: every message, prompt and menu label, by key, in the language of GameManager.gameLanguage.
/// </summary>
public class textDB : MonoBehaviour {

    public string getText(int key) {
        return "";
    }
}
