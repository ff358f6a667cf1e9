/*
 * Holds one map's name, size, floor and overworld arrays, and solved-puzzle flags, and offers a
 * generic deep copy for serializable objects.
 */
using System.IO;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;

[Serializable]
public class Map {

	public int ID;
	public string name;
	public int width;
	public int height;
	public int[] floor;
	public int[] overWorld;
	public bool[] mapPuzzlesSolved;
	public bool bigGrid;
	public Map(int ID,string name ,bool bigGrid, int width,int height, int[] floor,int[] overWorld,bool[] mapPuzzlesSolved)
	{
		this.ID = ID;
		this.name = name;
		this.bigGrid = bigGrid;
		this.width = width;
		this.height = height;
		this.floor = floor;
		this.overWorld = overWorld;
		this.mapPuzzlesSolved = mapPuzzlesSolved;
	}
		/// <summary>
		/// Round-trips the object through a BinaryFormatter in a MemoryStream, so the copy shares
		/// no arrays with the source. The constructor, by contrast, keeps the caller's array
		/// references.
		/// </summary>
		public static T Clone<T>(T RealObject)
	{
		using (Stream objectStream = new MemoryStream())
		{
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize(objectStream, RealObject);
			objectStream.Seek(0, SeekOrigin.Begin);
			return (T)formatter.Deserialize(objectStream);
		}
	}
}
