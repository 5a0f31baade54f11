using UnityEngine;

public class Letter : MonoBehaviour
{

	public int id;
	public string value;
	public bool isCollected;
	public GameObject paperBoy;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	/// <summary>
	/// Any collider entering the trigger destroys this letter; when it is the paper boy, the letter is
	/// first handed to his CollectLetters. isCollected is not set.
	/// </summary>
	void OnTriggerEnter(Collider c)
	{
	    Debug.Log(c.name);
	    if (c.gameObject == paperBoy)
	        paperBoy.GetComponent<CollectLetters>().InsertIntoCollectedArray(this);
	    Destroy(this.gameObject);
	}
}
