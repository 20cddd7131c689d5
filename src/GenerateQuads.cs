/*
 * Builds a set of distinct random 3x3 on/off patterns and writes them to test.txt, one
 * brace-wrapped pattern per line. Start calls generateMaxCount, which draws 100000 patterns from
 * newVariant and adds to the shared variants list only those that noExist reports as unseen. The
 * list therefore grows toward every pattern newVariant can produce. generateVariants and
 * randomizeArray form a separate path that pairs each pattern with its complement and shuffles the
 * result.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GenerateQuads : MonoBehaviour {

    public List<int[]> variants = new List<int[]>();
	// Use this for initialization
	void Start () {
        /*Строчим каждое решение рандомное, и продолжаем удалять 
        совпадающие комбинации, которые создались. Таким образом мы 
        получим максимальное количество комбинаций.*/
        generateMaxCount();
        // The patterns are always generated, but an existing file is left untouched.
        if (File.Exists("test.txt"))
        {
            Debug.Log("test.txt already exists.");
            return;
        }
        StreamWriter sw = File.CreateText("test.txt");
        for (int i = 0; i < variants.Count; i++)
        {
            string txt = "{";
            for (int j = 0; j < 9; j++)
            {
                // Each pattern becomes one line like {0,1,0,0,1,1,0,0,0}, with a comma after the
                // closing brace.
                txt += variants[i][j] + (j == 8 ? "}," : ",");
            }
            sw.WriteLine(txt);
        }
        sw.Close();

    }

    // Update is called once per frame
    void Update () {
	
	}
    /// <summary>
    /// Returns false as soon as a stored array matches newVar in all nine slots, so each call scans
    /// the whole list in the worst case.
    /// </summary>
    bool noExist(int[] newVar, List<int[]> vals)
    {
        //True - no exist, false - exist
        int match = 0;
        foreach (var item in vals)
        {
            match = 0;
            for (int i = 0; i < 9; i++)
            {
                if(item[i] == newVar[i])
                {
                    match++;
                }
            }
            if(match == 9)
            {
                return false;
            }
        }
        return true;
    }
    void generateMaxCount()
    {
        // Patterns have 1 to 5 set slots out of 9, so at most 9+36+84+126+126 = 381 distinct
        // patterns exist. With 100000 draws, missing any of them is unlikely.
        int maxCycle = 100000;
        int[] newVar;
        for (int i = 0; i < maxCycle; i++)
        {
            newVar = newVariant();
            if (noExist(newVar, variants))
            {
                variants.Add(newVar);
            }
        }
    }
    void generateVariants(int count)
    {
        variants.Clear();
        int[] newVar;
        for (int i = 0; i < count; i++)
        {
            variants.Add(newVariant());
        }
        for (int i = 0; i < count; i++)
        {
            newVar = new int[9];
            int[] prevArr = variants[i];
            for (int j = 0; j < 9; j++)
            {
                // Flips 0 to 1 and 1 to 0, so the second half of the list holds the complement of
                // each pattern in the first half.
                newVar[j] = Mathf.Abs( prevArr[j]-1);
            }
            variants.Add(newVar);
        }
        // variants then holds 2*count entries in random order.
        variants = randomizeArray(variants);
    }
    List<int[]> randomizeArray(List<int[]> array)
    {
        List<int[]> newRandomizedArray = new List<int[]>();
        while(array.Count > 0)
        {
            // Integer Random.Range excludes its maximum, so index is always valid. Removing each
            // pick empties the list that was passed in.
            int index = Random.Range(0, array.Count);
            int[] randomEl = array[index];
            array.RemoveAt(index);
            newRandomizedArray.Add(randomEl);
        }
        return newRandomizedArray;
    }
    int[] newVariant()
    { 
        /*Create var*/
        int[] slots = new int[9];
        /*Select how match sprites*/
        int maxSprites = Random.Range(0, 5)+1;
        /*Select random sprites*/
        List<int> posArr = new List<int>();
        
        // Positions are redrawn until maxSprites distinct ones are found. This always ends, since
        // at most 5 of the 9 positions are needed.
        while (posArr.Count != maxSprites)
        {
            int randPos = Random.Range(0, 9);
            if(posArr.IndexOf(randPos) == -1)
            {
                posArr.Add(randPos);
            }
        }
        for (int j = 0; j < posArr.Count; j++)
            {
                // Chosen positions are set to 1, and all other slots keep the array's default of
                // 0.
                slots[posArr[j]] = 1;
            }



        return slots;
    }
	
}
