/*
 * Stores one weapon's ID, kind, tier and stat bonuses, builds its display name for the current
 * language, and rescales stats by level. A weapon is created with its ID, type and English words,
 * and each with* setter then assigns one stat and returns the same object, so the setters chain.
 * The name methods follow the same English-or-TEXTDB split as Item, keyed by weapon ID. Clone
 * makes a separate copy through binary serialization. levelCalc overwrites this weapon's per-ID
 * stats with those of the weapon that GameManager.Instance.getWeapon returns for the same ID,
 * multiplied by getLevel.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

[System.Serializable]
public class Weapon
{

	public int ID;
	public string name1;
	public string name2;
	public weaponType type;
	public tierType quality;
	public int maxhp;
	public int att; //attack damage
	public int def; //defence
	public int spatt; //special attack
	public int spdef; //special defence
	public int speed;
	public int hpReg;
	public int mpReg;
	public int evasion;
	public int critRate;
	public int shieldRating;
	public int spellEffect;
	public int trueDamage;
	public int expGain;
	/// <summary>
	/// getLevel treats level 0, the default for an unset int, and any negative value as level 1.
	/// </summary>
	public int level;

	/// <summary>
	/// Every stat starts at 0 until it is set through a with* method.
	/// </summary>
	public Weapon(int ID, weaponType type, string name1, string name2)
	{
		this.ID = ID;
		this.type = type;
		this.name1 = name1;
		this.name2 = name2;
	}

	/// <summary>
	/// Each with* method mutates this instance and returns it, so new
	/// Weapon(...).withAtt(5).withDef(2) builds a single object. Calling a setter on a weapon held
	/// in several places changes it for every holder.
	/// </summary>
	public Weapon withLevel(int level)
	{
		this.level = level;
		return this;
	}
	public Weapon withHp(int maxhp)
	{
		this.maxhp = maxhp;
		return this;
	}
	public Weapon withAtt(int att)
	{
		this.att = att;
		return this;
	}
	public Weapon withDef(int def)
	{
		this.def = def;
		return this;
	}
	public Weapon withSpatt(int spatt)
	{
		this.spatt = spatt;
		return this;
	}
	public Weapon withSpdef(int spdef)
	{
		this.spdef = spdef;
		return this;
	}
	public Weapon withSpeed(int speed)
	{
		this.speed = speed;
		return this;
	}
	public Weapon withHpreg(int hpReg)
	{
		this.hpReg = hpReg;
		return this;
	}
	public Weapon withMpreg(int mpReg)
	{
		this.mpReg = mpReg;
		return this;
	}
	public Weapon withEva(int evasion)
	{
		this.evasion = evasion;
		return this;
	}
	public Weapon withCrit(int critRate)
	{
		this.critRate = critRate;
		return this;
	}
	public Weapon withShield(int shield)
	{
		shieldRating = shield;
		return this;
	}
	public Weapon withExp(int expGain)
	{
		this.expGain = expGain;
		return this;
	}
	public Weapon withTrue(int trueD)
	{
		trueDamage = trueD;
		return this;
	}
	public Weapon withEffect(int eff)
	{
		spellEffect = eff;
		return this;
	}

	/// <summary>
	/// Clamps the level to at least 1, so an unset or negative level multiplies stats by 1 in
	/// levelCalc instead of zeroing them.
	/// </summary>
	public int getLevel()
	{
		if(level<1)
		{
			return 1;
		}
		return level;
	}

	/// <summary>
	/// Outside English the name is built from the same keys as nameOne and nameTwo.
	/// </summary>
	public string getName()
	{
		string result = this.name1;
		if(GameManager.Instance.gameLanguage=="ENG")
		{
			if(name2!="")
			{
				result += " "+name2;
			}
			return result;
		}
		else
		{
			// nameTwo is fetched once and checked for empty, so one-word IDs 6, 7, 8, 14 and 17
			// get no trailing space. ID 0 gives text 207, a space, then text 206.
			string two = nameTwo();
			return two == "" ? nameOne() : nameOne() + " " + two;
		}
	}

	/// <summary>
	/// Outside English, the weapon ID picks the TEXTDB key of the name's first word.
	/// </summary>
	public string nameOne()
	{
		if(GameManager.Instance.gameLanguage=="ENG")
		{
			return name1;
		}
		else
		{
			// Every ID from 0 to 19 has a case here, and any other ID returns empty text.
			switch(ID)
			{
				case 0:
					return GameManager.Instance.TEXTDB.getText(207);
				case 1:
					return GameManager.Instance.TEXTDB.getText(209);
				case 2:
					return GameManager.Instance.TEXTDB.getText(209);
				case 3:
					return GameManager.Instance.TEXTDB.getText(211);
				case 4:
					return GameManager.Instance.TEXTDB.getText(209);
				case 5:
					return GameManager.Instance.TEXTDB.getText(219);
				case 6:
					return GameManager.Instance.TEXTDB.getText(216);
				case 7:
					return GameManager.Instance.TEXTDB.getText(217);
				case 8:
					return GameManager.Instance.TEXTDB.getText(218);
				case 9:
					return GameManager.Instance.TEXTDB.getText(219);
				case 10:
					return GameManager.Instance.TEXTDB.getText(209);
				case 11:
					return GameManager.Instance.TEXTDB.getText(209);
				case 12:
					return GameManager.Instance.TEXTDB.getText(224);
				case 13:
					return GameManager.Instance.TEXTDB.getText(226);
				case 14:
					return GameManager.Instance.TEXTDB.getText(227);
				case 15:
					return GameManager.Instance.TEXTDB.getText(229);
				case 16:
					return GameManager.Instance.TEXTDB.getText(229);
				case 17:
					return GameManager.Instance.TEXTDB.getText(231);
				case 18:
					return GameManager.Instance.TEXTDB.getText(233);
				case 19:
					return GameManager.Instance.TEXTDB.getText(220);
			}
			return "";
		}
	}

	public string nameTwo()
	{
		if(GameManager.Instance.gameLanguage=="ENG")
		{
			return name2;
		}
		else
		{
			// IDs 6, 7, 8, 14 and 17 have no second word and return empty text, which getName
			// treats as a one-word name.
			switch(ID)
			{
				case 0:
					return GameManager.Instance.TEXTDB.getText(206);
				case 1:
					return GameManager.Instance.TEXTDB.getText(208);
				case 2:
					return GameManager.Instance.TEXTDB.getText(210);
				case 3:
					return GameManager.Instance.TEXTDB.getText(208);
				case 4:
					return GameManager.Instance.TEXTDB.getText(212);
				case 5:
					return GameManager.Instance.TEXTDB.getText(207);
				case 9:
					return GameManager.Instance.TEXTDB.getText(220);
				case 10:
					return GameManager.Instance.TEXTDB.getText(221);
				case 11:
					return GameManager.Instance.TEXTDB.getText(222);
				case 12:
					return GameManager.Instance.TEXTDB.getText(223);
				case 13:
					return GameManager.Instance.TEXTDB.getText(225);
				case 15:
					return GameManager.Instance.TEXTDB.getText(228);
				case 16:
					return GameManager.Instance.TEXTDB.getText(230);
				case 18:
					return GameManager.Instance.TEXTDB.getText(232);
				case 19:
					return GameManager.Instance.TEXTDB.getText(234);
			}
			return "";
		}
	}

	/// <summary>
	/// Serializes the object into memory and rewinds the stream so reading starts at the first
	/// byte. It then deserializes a separate object graph, and every type reached must be marked
	/// Serializable or the call throws.
	/// </summary>
	public static T Clone<T>(T RealObject)
	{
		using (Stream objectStream = new MemoryStream())
		{
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize (objectStream, RealObject);
			objectStream.Seek (0, SeekOrigin.Begin);
			return (T)formatter.Deserialize (objectStream);
		}
	}

	/// <summary>
	/// Recomputes this ID's scaling stats as the same stat on GameManager.Instance.getWeapon(ID)
	/// multiplied by getLevel(). For example, with ID 0 at level 3 and att 4 on that weapon, att
	/// becomes 12. Stats not named in a case keep their values, and IDs outside 0–19 change
	/// nothing.
	/// </summary>
	public void levelCalc()
	{
		// From level 6 upward the method returns at once and leaves every stat as it is. Levels
		// 1–5 rescale, and 0 or below rescales as level 1.
		if(level>=6)
		{
			return;
		}
		switch(ID)
		{
			case 2:
			case 18:
				maxhp 			 = GameManager.Instance.getWeapon(ID).maxhp*getLevel();
				def 			 = GameManager.Instance.getWeapon(ID).def*getLevel();
			break;
			case 13:
				maxhp 			 = GameManager.Instance.getWeapon(ID).maxhp*getLevel();
				spdef 			 = GameManager.Instance.getWeapon(ID).spdef*getLevel();
				speed 			 = GameManager.Instance.getWeapon(ID).speed*getLevel();
			break;
			case 0:
				// Writes the scaled attack value to the Unity console before it is assigned.
				Debug.Log(GameManager.Instance.getWeapon(ID).att*getLevel());
				att 			 = GameManager.Instance.getWeapon(ID).att*getLevel();
				spatt 			 = GameManager.Instance.getWeapon(ID).spatt*getLevel();
			break;
			case 5:
				spatt 			 = GameManager.Instance.getWeapon(ID).spatt*getLevel();
			break;
			case 6:
				trueDamage 			 = GameManager.Instance.getWeapon(ID).trueDamage*getLevel();
			break;
			case 7:
				spatt 			 = GameManager.Instance.getWeapon(ID).spatt*getLevel(); 
				spellEffect 	 = GameManager.Instance.getWeapon(ID).spellEffect*getLevel();
			break;
			case 8:
				att 			 = GameManager.Instance.getWeapon(ID).att*getLevel();
				critRate 		 = GameManager.Instance.getWeapon(ID).critRate*getLevel();
			break;
			case 9:
			case 19:
				att 			 = GameManager.Instance.getWeapon(ID).att*getLevel();
			break;
			case 12:
				att 			 = GameManager.Instance.getWeapon(ID).att*getLevel();
				speed 			 = GameManager.Instance.getWeapon(ID).speed*getLevel();
			break;
			case 1:
			case 4:
			case 11:
				def 			 = GameManager.Instance.getWeapon(ID).def*getLevel();
				shieldRating 	 = GameManager.Instance.getWeapon(ID).shieldRating*getLevel();
			break;
			case 10:
				def 			 = GameManager.Instance.getWeapon(ID).def*getLevel();
				spdef 			 = GameManager.Instance.getWeapon(ID).spdef*getLevel();
				shieldRating 	 = GameManager.Instance.getWeapon(ID).shieldRating*getLevel();
			break;
			case 14:
			case 17:
				maxhp 			 = GameManager.Instance.getWeapon(ID).maxhp*getLevel();
				spdef 			 = GameManager.Instance.getWeapon(ID).spdef*getLevel();	
			break;
			case 3:
			case 16:
				speed 		 = GameManager.Instance.getWeapon(ID).speed*getLevel();
				def 		 = GameManager.Instance.getWeapon(ID).def*getLevel();	
			break;
			case 15:
				speed 		 = GameManager.Instance.getWeapon(ID).speed*getLevel();
				spdef 		 = GameManager.Instance.getWeapon(ID).spdef*getLevel();	
			break;
		}
	}
}
