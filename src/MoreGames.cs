/*
 * Shows one game's image. GetImage strips backslashes from imageURL, so a\/b becomes a/b, then
 * starts LoadImage by name, which downloads the image into this object's RawImage. Only the entry
 * with id 0 is made opaque; the others get alpha 0 and stay invisible. Failures are logged, and
 * the request is disposed either way.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;

public class MoreGames : MonoBehaviour {
	public int id;
	private string name;

	public string description;
	public string imageURL;
	public string gameURL;

	public MoreGames ()
	{

	    
	}

	void OnEnable ()
	{
        
	}
	// Use this for initialization
	void Start ()
	{

	}

	IEnumerator LoadImage()
	{
		WWW www2 = new WWW(imageURL);
		yield return www2;
		if(www2.error == null){	
			transform.GetComponent<RawImage> ().texture = www2.texture;	
			if(transform.GetComponent<MoreGames>().id == 0)	
			{	
				transform.GetComponent<RawImage> ().color = new Color (255, 255, 255, 255);	
			}	
			else	
			{
				transform.GetComponent<RawImage> ().color = new Color (255, 255, 255, 0);
			}
		} 	
		else 	
		{		
			Debug.Log ("ERROR: "+ www2.error);
		}
		www2.Dispose();
	}

	public void GetImage()
	{
		
		if(!string.IsNullOrEmpty(imageURL))
		{
			imageURL = imageURL.Replace("\\",string.Empty);
			StartCoroutine("LoadImage");
		}
	}
}
