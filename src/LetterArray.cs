/*
 * Holds two inspector-filled lists of Letter objects and has no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class LetterArray : MonoBehaviour {

    public List<Letter> letterArray;
    public List<Letter> word;
	// Use this for initialization
	void Start ()
	{
	    
	}
}
