/*
 * Holds a fixed set of level layouts, each a string array whose entries are rows made of '0' and
 * '1' characters, and gathers them into one public list. The list stays empty until init is
 * called. Start does not call init, so whatever reads levels must call init first. A layout's
 * position in the list comes from the order of the Add calls in init, not from the order the
 * fields are declared in.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels : MonoBehaviour {

    /// <summary>
    /// Declared ahead of all the other layouts but appended last in init. It is an eight-row grid,
    /// seven characters wide, with every character '1'.
    /// </summary>
    string[] level46 = new string[]
    {
        "1111111",
        "1111111",
        "1111111",
        "1111111",
        "1111111",
        "1111111",
        "1111111",
        "1111111",
    };

    /// <summary>
    /// The smallest layout, two rows of two characters. In every array here, all rows have the same
    /// length, so the width can be read from the first row. For example, level2 is four rows of
    /// three.
    /// </summary>
    string[] level1 = new string[]
    {
        "11",
        "11",
    };

	string[] level2 = new string[]
		{
		"010",
		"101",
		"010",
		"101",
	};


	string[] level3 = new string[]
		{
		"111",
		"101",
		"111",
	};


	string[] level4 = new string[]
		{
		"1011",
		"0110",
		"0110",
		"1101",
	};

	string[] level5 = new string[]
	{
		"1111",
		"0110",
		"0110",
		"1111",
	};

	string[] level6 = new string[]
	{
		"1111",
		"0111",
		"1110",
		"1111",
	};

	string[] level7 = new string[]
	{
		"1111",
		"1111",
		"1111",
		"1111",
	};

	string[] level8 = new string[]
	{
		"11111",
		"01110",
		"01010",
		"01110",
		"11111",
	};

	string[] level9 = new string[]
	{
		"11111",
		"01110",
		"01010",
		"01010",
		"01110",
		"11111",
	};

	string[] level10 = new string[]
	{
		"11111",
		"11111",
		"01010",
		"11111",
		"11111",
	};

	string[] level11 = new string[]
	{
		"11111",
		"11111",
		"11011",
		"11111",
		"11111",
	};

	string[] level12 = new string[]
	{
		"01110",
		"11111",
		"11011",
		"11011",
		"11111",
		"01110",
	};


	string[] level13 = new string[]
	{
		"01111",
		"11111",
		"11111",
		"11111",
		"11111",
		"11110",
	};

	string[] level14 = new string[]
	{
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
	};

	string[] level15 = new string[]
	{
		"01111",
		"11111",
		"11111",
		"11011",
		"11111",
		"11111",
		"11110",
	};

	string[] level16 = new string[]
	{
		"01110",
		"11111",
		"11111",
		"11011",
		"11011",
		"11111",
		"11111",
		"01110",
	};

	string[] level17 = new string[]
	{
		"01110",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"01110",
	};

	string[] level18 = new string[]
	{
		"11110",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"01111",
	};

	string[] level19 = new string[]
	{
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
		"11111",
	};

	string[] level20 = new string[]
	{
		"111111",
		"111111",
		"110111",
		"110011",
		"110011",
		"111011",
		"111111",
		"111111",
	};

	string[] level21 = new string[]
	{
		"011110",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"011110",
	};

	string[] level22 = new string[]
	{
		"111110",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"011111",
	};

	string[] level23 = new string[]
	{
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
	};

	string[] level24 = new string[]
	{
		"011110",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"011110",
	};

	string[] level25 = new string[]
	{
		"011111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111110",
	};

	string[] level26 = new string[]
	{
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
	};

	string[] level27 = new string[]
	{
		"011110",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"011110",
	};

	string[] level28 = new string[]
	{
		"011111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111111",
		"111110",
	};

	string[] level29 = new string[]
	{
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1101011",
		"1110111",
		"1111111",
		"1111111",
		"1111111",
	};

	string[] level30 = new string[]
	{
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1110111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
	};

	string[] level31 = new string[]
	{
		"0111110",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"0111110",
	};

	string[] level32 = new string[]
	{
		"0111110",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
	};

	string[] level33 = new string[]
	{
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
	};

	string[] level34 = new string[]
	{
		"0111110",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1110111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"0111110",
	};

	string[] level35 = new string[]
	{
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1110111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"0111110",
	};

	string[] level36 = new string[]
	{
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1110111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
		"1111111",
	};

	/// <summary>
	/// From this layout through level45 the rows are eight characters wide and the grids are ten to
	/// twelve rows tall.
	/// </summary>
	string[] level37 = new string[]
	{
		"11111110",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"01111111",
	};

	string[] level38 = new string[]
	{
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
	};

	string[] level39 = new string[]
		{
		"00111110",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"01111100",
	};

	string[] level40 = new string[]
	{
		"00111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111100",
	};

	string[] level41 = new string[]
	{
		"01111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111110",
	};

	string[] level42 = new string[]
	{
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
	};

	string[] level43 = new string[]
	{
		"00111110",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"01111100",
	};

	string[] level44 = new string[]
	{
		"01111110",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"01111110",
	};

	string[] level45 = new string[]
	{
		"01111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111111",
		"11111110",
	};


	/// <summary>
	/// Filled only by init, and each call appends the whole set again, so calling init twice lists
	/// every layout twice. The arrays are added by reference, so replacing a row through the list
	/// also changes the field it came from.
	/// </summary>
	public List<string[]> levels = new List<string[]>();

	/// <summary>
	/// Empty, because Unity creates this component itself. All setup happens in the field
	/// initializers and in init.
	/// </summary>
	public Levels()
	{
	}

	/// <summary>
	/// Appends the layouts in play order, so level1 lands at index 0 because List indexes start at
	/// zero. Callers that map a level number to an index must subtract one for that zero-based
	/// start.
	/// </summary>
	public void init()
	{
		levels.Add (level1);
		levels.Add (level2);
		levels.Add (level3);
		levels.Add (level4);
		levels.Add (level5);
		levels.Add (level6);
		levels.Add (level7);
		levels.Add (level8);
		levels.Add (level9);
		levels.Add (level10);
		levels.Add (level10);
		levels.Add (level11);
		levels.Add (level12);
		levels.Add (level13);
		levels.Add (level14);
		levels.Add (level15);
		levels.Add (level16);
		levels.Add (level17);
		levels.Add (level18);
		levels.Add (level19);
		levels.Add (level20);
		levels.Add (level21);
		levels.Add (level22);
		levels.Add (level23);
		levels.Add (level24);
		levels.Add (level25);
		levels.Add (level26);
		levels.Add (level27);
		levels.Add (level28);
		levels.Add (level29);
		levels.Add (level30);
		levels.Add (level31);
		levels.Add (level32);
		levels.Add (level33);
		levels.Add (level34);
		levels.Add (level35);
		levels.Add (level36);
		levels.Add (level37);
		levels.Add (level38);
		levels.Add (level39);
		levels.Add (level40);
		levels.Add (level41);
		levels.Add (level42);
		levels.Add (level43);
		levels.Add (level44);
		levels.Add (level45);
		// Added last even though it is declared first, so it comes after level45 in the list.
		levels.Add (level46);


	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
