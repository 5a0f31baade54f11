/*
 * Outlines a TextMesh by placing copies around it. On enable, each copy takes the source's font
 * settings and is moved a few screen pixels off in one of eight directions. Update copies the
 * source text to all copies whenever the first copy's text differs, so the shadows list needs at
 * least one entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextOutline : MonoBehaviour {
	
	private TextMesh textMesh;

	public bool resolutionDependant = false;
	public float pixelSize = 1;
	public Color outlineColor = Color.black;
	
	public int doubleResolution = 1024;
	
	public List<GameObject> shadows;
	public bool created = false;
	
	void OnEnable()
	{
		textMesh = GetComponent<TextMesh>();
		
		for(int i=0; i<shadows.Count; i++)
		{
			var textMesh_ = shadows[i].GetComponent<TextMesh>();
			textMesh_.lineSpacing = textMesh.lineSpacing;
			textMesh_.font = textMesh.font;
			textMesh_.fontSize = textMesh.fontSize;
			textMesh_.anchor = textMesh.anchor;
			textMesh_.alignment = textMesh.alignment;
			
			Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		
				// With resolutionDependant set, screens wider or taller than doubleResolution
				// pixels double the offset. For example, pixelSize 1 on a screen 2048 wide gives a
				// 2-pixel offset.
				bool doubleRes = resolutionDependant && ( Screen.width > doubleResolution || Screen.height > doubleResolution);
				
				Vector3 offset = GetOffset(i) * (doubleRes?2:1) * pixelSize;

				var finalPosition = Camera.main.ScreenToWorldPoint(screenPoint + offset);
		
			shadows[i].transform.position = finalPosition;
			shadows[i].transform.localScale = Vector3.one;
		}
	}
		
	void Update()
	{
		if(shadows[0].GetComponent<TextMesh>().text != textMesh.text)
		{
			for(int i=0; i<shadows.Count; i++)
			{
				var textMesh_ = shadows[i].GetComponent<TextMesh>();
				textMesh_.text = textMesh.text;
			}
			
		}	
	}
	
	private Vector3 GetOffset(int i)
	{
		// Indices wrap every eight, so a ninth copy reuses the upward direction. The z of 0.1
		// places each copy slightly farther from the camera than the source.
		switch (i%8)
		{
			case 0:
				return new Vector3(0, 1, 0.1f);
			case 1:
				return new Vector3(1, 1, 0.1f);
			case 2:
				return new Vector3(1, 0, 0.1f);
			case 3:
				return new Vector3(1, -1, 0.1f);
			case 4:
				return new Vector3(0, -1, 0.1f);
			case 5:
				return new Vector3(-1, -1, 0.1f);
			case 6:
				return new Vector3(-1, 0, 0.1f);
			case 7:
				return new Vector3(-1, 1, 0.1f);
			default:
				return Vector3.zero;
		}
	}
}
