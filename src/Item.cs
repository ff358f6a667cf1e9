/*
 * Holds one item's data and turns it into display text for the current game language. When
 * GameManager.Instance.gameLanguage is exactly "ENG", getName, nameOne, nameTwo and getDesc return
 * the stored English fields. For any other value, each method switches on ID and fetches words
 * from GameManager.Instance.TEXTDB by fixed keys. Outside English the three name tables use
 * matching keys for every ID, so getName equals nameOne, a space and nameTwo when nameTwo is
 * non-empty, and nameOne alone otherwise. A change to one table has to be mirrored in the other
 * two. withPar lets a caller set parameter inline and keep the same object.
 */
using UnityEngine;

public class Item : MonoBehaviour {

	/// <summary>
	/// ID selects the case in every non-English switch below. The name switches cover IDs 0–20 and
	/// 23–47, so 21, 22 or anything outside that range yields empty text.
	/// </summary>
	public int ID;
	/// <summary>
	/// name1 and name2 are the English first and second words, and an empty name2 marks a one-word
	/// name in getName.
	/// </summary>
	public string name1;
	public string name2;
	public itemType type;
	public int price;
	public int effect;
	public int parameter;
	/// <summary>
	/// description is returned unchanged in English, while other languages read getDesc's TEXTDB
	/// keys instead.
	/// </summary>
	public string description;
	public int usage;

	public Item(int ID,string name1,string name2,itemType type,int price,int effect,int parameter,string description,int usage,byte holdEffect)
	{
		this.ID = ID;
		this.name1 = name1;
		this.name2 = name2;
		this.type = type;
		this.price = price;
		this.effect = effect;
		this.parameter = parameter;
		this.description = description;
		this.usage = usage;
	}

	public string getName()
	{
		// result starts as name1 and is used only on the English path, because the other path
		// returns straight from the switch.
		string result = this.name1;
		// The comparison is exact and case-sensitive, so any other language code, including "eng",
		// takes the TEXTDB path.
		if(GameManager.Instance.gameLanguage=="ENG")
		{
			// An empty name2 keeps the name to one word. For example, name1 "Iron" with name2
			// "Key" gives "Iron Key", and with name2 "" it gives "Iron".
			if(name2!="")
			{
				result += " "+name2;
			}
			return result;
		}
		else
		{
			// Each case joins the keys that nameOne and nameTwo use for the same ID with a space,
			// so ID 3 gives text 240, a space, then text 239. One-word IDs such as 0 or 29 fetch a
			// single key. Item IDs 10–18 and 24–34 reuse the key pairs Weapon uses for weapon IDs
			// 0–8 and 9–19.
			switch(ID)
			{
				case 0:
					return GameManager.Instance.TEXTDB.getText(235); 
				case 1: 
					return GameManager.Instance.TEXTDB.getText(236)+" "+GameManager.Instance.TEXTDB.getText(237); 
				case 2: 
					return GameManager.Instance.TEXTDB.getText(238); 
				case 3: 
					return GameManager.Instance.TEXTDB.getText(240)+" "+GameManager.Instance.TEXTDB.getText(239); 
				case 4: 
					return GameManager.Instance.TEXTDB.getText(242)+" "+GameManager.Instance.TEXTDB.getText(241); 
				case 5: 
					return GameManager.Instance.TEXTDB.getText(243); 
				case 6: 
					return GameManager.Instance.TEXTDB.getText(245)+" "+GameManager.Instance.TEXTDB.getText(244); 
				case 7: 
					return GameManager.Instance.TEXTDB.getText(208); 
				case 8: 
					return GameManager.Instance.TEXTDB.getText(246); 
				case 9: 
					return GameManager.Instance.TEXTDB.getText(247); 
				case 10:
					return GameManager.Instance.TEXTDB.getText(207)+" "+GameManager.Instance.TEXTDB.getText(206);
				case 11:
					return GameManager.Instance.TEXTDB.getText(209)+" "+GameManager.Instance.TEXTDB.getText(208);
				case 12:
					return GameManager.Instance.TEXTDB.getText(209)+" "+GameManager.Instance.TEXTDB.getText(210);
				case 13:
					return GameManager.Instance.TEXTDB.getText(211)+" "+GameManager.Instance.TEXTDB.getText(208);
				case 14:
					return GameManager.Instance.TEXTDB.getText(209)+" "+GameManager.Instance.TEXTDB.getText(212);
				case 15:
					return GameManager.Instance.TEXTDB.getText(219)+" "+GameManager.Instance.TEXTDB.getText(207);
				case 16:
					return GameManager.Instance.TEXTDB.getText(216);
				case 17:
					return GameManager.Instance.TEXTDB.getText(217);
				case 18:
					return GameManager.Instance.TEXTDB.getText(218);
				case 19:
					return GameManager.Instance.TEXTDB.getText(249)+" "+GameManager.Instance.TEXTDB.getText(248);
				case 20:
					return GameManager.Instance.TEXTDB.getText(240)+" "+GameManager.Instance.TEXTDB.getText(250);
				case 23:
					return GameManager.Instance.TEXTDB.getText(252)+" "+GameManager.Instance.TEXTDB.getText(251);
				case 24:
					return GameManager.Instance.TEXTDB.getText(219)+" "+GameManager.Instance.TEXTDB.getText(220);
				case 25:
					return GameManager.Instance.TEXTDB.getText(209)+" "+GameManager.Instance.TEXTDB.getText(221);
				case 26:
					return GameManager.Instance.TEXTDB.getText(209)+" "+GameManager.Instance.TEXTDB.getText(222);
				case 27:
					return GameManager.Instance.TEXTDB.getText(224)+" "+GameManager.Instance.TEXTDB.getText(223);
				case 28:
					return GameManager.Instance.TEXTDB.getText(226)+" "+GameManager.Instance.TEXTDB.getText(225);
				case 29:
					return GameManager.Instance.TEXTDB.getText(227);
				case 30:
					return GameManager.Instance.TEXTDB.getText(229)+" "+GameManager.Instance.TEXTDB.getText(228);
				case 31:
					return GameManager.Instance.TEXTDB.getText(229)+" "+GameManager.Instance.TEXTDB.getText(230);
				case 32:
					return GameManager.Instance.TEXTDB.getText(231);
				case 33:
					return GameManager.Instance.TEXTDB.getText(233)+" "+GameManager.Instance.TEXTDB.getText(232);
				case 34:
					return GameManager.Instance.TEXTDB.getText(220)+" "+GameManager.Instance.TEXTDB.getText(234);
				case 35:
					return GameManager.Instance.TEXTDB.getText(253)+" "+GameManager.Instance.TEXTDB.getText(254);
				case 36:
					return GameManager.Instance.TEXTDB.getText(256)+" "+GameManager.Instance.TEXTDB.getText(255);
				case 37:
					return GameManager.Instance.TEXTDB.getText(258)+" "+GameManager.Instance.TEXTDB.getText(257);
				case 38:
					return GameManager.Instance.TEXTDB.getText(237)+" "+GameManager.Instance.TEXTDB.getText(259);
				case 39:
					return GameManager.Instance.TEXTDB.getText(240)+" "+GameManager.Instance.TEXTDB.getText(260);
				case 40:
					return GameManager.Instance.TEXTDB.getText(261)+" "+GameManager.Instance.TEXTDB.getText(262);
				case 41:
					return GameManager.Instance.TEXTDB.getText(264)+" "+GameManager.Instance.TEXTDB.getText(263);
				case 42:
					return GameManager.Instance.TEXTDB.getText(242)+" "+GameManager.Instance.TEXTDB.getText(265);
				case 43:
					return GameManager.Instance.TEXTDB.getText(237)+" "+GameManager.Instance.TEXTDB.getText(266);
				case 44:
					return GameManager.Instance.TEXTDB.getText(267);
				case 45:
					return GameManager.Instance.TEXTDB.getText(242)+" "+GameManager.Instance.TEXTDB.getText(268);
				case 46:
					return GameManager.Instance.TEXTDB.getText(269)+" "+GameManager.Instance.TEXTDB.getText(270);
				case 47:
					return GameManager.Instance.TEXTDB.getText(237)+" "+GameManager.Instance.TEXTDB.getText(271);
			}
			// IDs without a case, such as 21 and 22, get an empty name outside English.
			return "";
		}

	}
	/// <summary>
	/// Returns only the first word: name1 in English, otherwise the first key of the pair that
	/// getName joins for this ID.
	/// </summary>
	public string nameOne()
	{
		if(GameManager.Instance.gameLanguage=="ENG")
		{
			return name1;
		}
		else
		{
			// Each key here must equal the first key of the same case in getName. Several IDs
			// share a first word, such as key 209 for IDs 11, 12, 14, 25 and 26, so the text
			// behind one key shows up in several names.
			switch(ID)
			{
				case 0:
					return GameManager.Instance.TEXTDB.getText(235); 
				case 1: 
					return GameManager.Instance.TEXTDB.getText(236); 
				case 2: 
					return GameManager.Instance.TEXTDB.getText(238); 
				case 3: 
					return GameManager.Instance.TEXTDB.getText(240); 
				case 4: 
					return GameManager.Instance.TEXTDB.getText(242); 
				case 5: 
					return GameManager.Instance.TEXTDB.getText(243); 
				case 6: 
					return GameManager.Instance.TEXTDB.getText(245); 
				case 7: 
					return GameManager.Instance.TEXTDB.getText(208); 
				case 8: 
					return GameManager.Instance.TEXTDB.getText(246); 
				case 9: 
					return GameManager.Instance.TEXTDB.getText(247); 
				case 10:
					return GameManager.Instance.TEXTDB.getText(207);
				case 11:
					return GameManager.Instance.TEXTDB.getText(209);
				case 12:
					return GameManager.Instance.TEXTDB.getText(209);
				case 13:
					return GameManager.Instance.TEXTDB.getText(211);
				case 14:
					return GameManager.Instance.TEXTDB.getText(209);
				case 15:
					return GameManager.Instance.TEXTDB.getText(219);
				case 16:
					return GameManager.Instance.TEXTDB.getText(216);
				case 17:
					return GameManager.Instance.TEXTDB.getText(217);
				case 18:
					return GameManager.Instance.TEXTDB.getText(218);
				case 19:
					return GameManager.Instance.TEXTDB.getText(249);
				case 20:
					return GameManager.Instance.TEXTDB.getText(240);
				case 23:
					return GameManager.Instance.TEXTDB.getText(252);
				case 24:
					return GameManager.Instance.TEXTDB.getText(219);
				case 25:
					return GameManager.Instance.TEXTDB.getText(209);
				case 26:
					return GameManager.Instance.TEXTDB.getText(209);
				case 27:
					return GameManager.Instance.TEXTDB.getText(224);
				case 28:
					return GameManager.Instance.TEXTDB.getText(226);
				case 29:
					return GameManager.Instance.TEXTDB.getText(227);
				case 30:
					return GameManager.Instance.TEXTDB.getText(229);
				case 31:
					return GameManager.Instance.TEXTDB.getText(229);
				case 32:
					return GameManager.Instance.TEXTDB.getText(231);
				case 33:
					return GameManager.Instance.TEXTDB.getText(233);
				case 34:
					return GameManager.Instance.TEXTDB.getText(220);
				case 35:
					return GameManager.Instance.TEXTDB.getText(253);
				case 36:
					return GameManager.Instance.TEXTDB.getText(256);
				case 37:
					return GameManager.Instance.TEXTDB.getText(258);
				case 38:
					return GameManager.Instance.TEXTDB.getText(237);
				case 39:
					return GameManager.Instance.TEXTDB.getText(240);
				case 40:
					return GameManager.Instance.TEXTDB.getText(261);
				case 41:
					return GameManager.Instance.TEXTDB.getText(264);
				case 42:
					return GameManager.Instance.TEXTDB.getText(242);
				case 43:
					return GameManager.Instance.TEXTDB.getText(237);
				case 44:
					return GameManager.Instance.TEXTDB.getText(267);
				case 45:
					return GameManager.Instance.TEXTDB.getText(242);
				case 46:
					return GameManager.Instance.TEXTDB.getText(269);
				case 47:
					return GameManager.Instance.TEXTDB.getText(237);
			}
			// Unlisted IDs, such as 21 and 22, return empty text.
			return "";
		}
	}

	/// <summary>
	/// Returns the second word, which can be empty: name2 in English, otherwise the second key of
	/// getName's pair.
	/// </summary>
	public string nameTwo()
	{
		if(GameManager.Instance.gameLanguage=="ENG")
		{
			return name2;
		}
		else
		{
			// Only IDs with two-word names have a case here. One-word IDs such as 0, 2, 5 and 44
			// fall through to the empty string below, which matches what an empty name2 means in
			// English.
			switch(ID)
			{
				case 1: 
					return GameManager.Instance.TEXTDB.getText(237); 
				case 3: 
					return GameManager.Instance.TEXTDB.getText(239); 
				case 4: 
					return GameManager.Instance.TEXTDB.getText(241); 
				case 6: 
					return GameManager.Instance.TEXTDB.getText(244); 
				case 10:
					return GameManager.Instance.TEXTDB.getText(206);
				case 11:
					return GameManager.Instance.TEXTDB.getText(208);
				case 12:
					return GameManager.Instance.TEXTDB.getText(210);
				case 13:
					return GameManager.Instance.TEXTDB.getText(208);
				case 14:
					return GameManager.Instance.TEXTDB.getText(212);
				case 15:
					return GameManager.Instance.TEXTDB.getText(207);
				case 19:
					return GameManager.Instance.TEXTDB.getText(248);
				case 20:
					return GameManager.Instance.TEXTDB.getText(250);
				case 23:
					return GameManager.Instance.TEXTDB.getText(251);
				case 24:
					return GameManager.Instance.TEXTDB.getText(220);
				case 25:
					return GameManager.Instance.TEXTDB.getText(221);
				case 26:
					return GameManager.Instance.TEXTDB.getText(222);
				case 27:
					return GameManager.Instance.TEXTDB.getText(223);
				case 28:
					return GameManager.Instance.TEXTDB.getText(225);
				case 30:
					return GameManager.Instance.TEXTDB.getText(228);
				case 31:
					return GameManager.Instance.TEXTDB.getText(230);
				case 33:
					return GameManager.Instance.TEXTDB.getText(232);
				case 34:
					return GameManager.Instance.TEXTDB.getText(234);
				case 35:
					return GameManager.Instance.TEXTDB.getText(254);
				case 36:
					return GameManager.Instance.TEXTDB.getText(255);
				case 37:
					return GameManager.Instance.TEXTDB.getText(257);
				case 38:
					return GameManager.Instance.TEXTDB.getText(259);
				case 39:
					return GameManager.Instance.TEXTDB.getText(260);
				case 40:
					return GameManager.Instance.TEXTDB.getText(262);
				case 41:
					return GameManager.Instance.TEXTDB.getText(263);
				case 42:
					return GameManager.Instance.TEXTDB.getText(265);
				case 43:
					return GameManager.Instance.TEXTDB.getText(266);
				case 45:
					return GameManager.Instance.TEXTDB.getText(268);
				case 46:
					return GameManager.Instance.TEXTDB.getText(270);
				case 47:
					return GameManager.Instance.TEXTDB.getText(271);
			}
			return "";
		}
	}

	/// <summary>
	/// Returns the description: the stored field in English, otherwise a TEXTDB entry keyed by ID.
	/// </summary>
	public string getDesc()
	{
		if(GameManager.Instance.gameLanguage=="ENG")
		{
			return description;
		}
		else
		{
			// Only IDs 0–4, 19, 20, 23 and 35–47 have translated descriptions. Every other ID,
			// including IDs that do have names such as 10–18, returns empty text outside English.
			switch(ID)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
					// Keys 272–276 follow directly from the ID, so ID 2 reads text 274.
					return GameManager.Instance.TEXTDB.getText(272+ID); 
				// IDs 19, 20 and 23 continue the run with keys 277, 278 and 279.
				case 19:
					return GameManager.Instance.TEXTDB.getText(277); 
				case 20:
					return GameManager.Instance.TEXTDB.getText(278); 
				case 23:
					return GameManager.Instance.TEXTDB.getText(279);
				case 35:
				case 36:
				case 37:
				case 38:
				case 39:
				case 40:
				case 41:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
					// The offset 245 places these right after 279: ID 35 reads text 280 and ID 47
					// reads 292, so all description keys form one unbroken range from 272 to 292.
					return GameManager.Instance.TEXTDB.getText(245 + ID);
				}
			return "";
		}
	}
	/// <summary>
	/// Overwrites parameter and returns this same instance, so the call can be chained onto a
	/// lookup or constructor. The object is changed, not copied.
	/// </summary>
	public Item withPar(int parameter)
	{
		this.parameter = parameter;
		return this;
	}
}
