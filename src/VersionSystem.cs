/*
 * Shows version / 100 between the increment and decrement strings, so 123 becomes 1.23. Drawing
 * gizmos in the editor adds 1 to version whenever the day of the month changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionSystem : MonoBehaviour {
	
	public Text txtVersion;
	public string increment;
	public string decrement;
	
	[HideInInspector]
	public string versionText;
	
	public int version;
	
	[HideInInspector]
	public int date;
	
	
	void Start ()
	{

	}
	
	void Update ()
	{
		if(versionText != increment + (version/100f).ToString() + decrement) 
		{
			versionText = increment + (version/100f).ToString() + decrement;
			txtVersion.text = versionText;
		}
	}
	
	void OnDrawGizmos()
	{
		if(date != System.DateTime.Now.Day )
		{
			date = System.DateTime.Now.Day;
			version += 1;
		}
	}
}
