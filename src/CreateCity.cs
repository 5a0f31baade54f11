/*
 * Generates a city road layout in the editor from inspector checkboxes that OnDrawGizmos polls and
 * clears. randomizeRoad fills road with grid cells and sets createRoadMap. That pass instantiates
 * a segment for every grid cell, classifies road cells as straights or intersections, and sets
 * randomStartAndConnect. The next pass picks a start waypoint and sets buildLevel, which in the
 * same pass strips the Segment components and deletes inactive children. One toggle thus cascades
 * across successive gizmo calls, and delete removes what was built.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateCity : MonoBehaviour {
	
	public bool crossRoad = false;
	public bool randomizeRoad = false;
	public int size = 10;
	private int sizeX = 20;
	public List<Vector2> road;
	public GameObject segment;
	public Vector2 segmentSize;
	public bool createRoadMap = false;
	public bool delete = false;
	private int randomFactor = 4;
	private int width = 20;
	private int height = 20;
	public GameObject[] enviroment;
	int index = 0;
	List<Vector2> blindroad = new List<Vector2>();
	List<Vector3> blindroadrotation = new List<Vector3>();
	
	public bool randomStartAndConnect = false;
	public bool buildLevel = false;
	public Waypoint startWaypoint;
	GameObject waypointholder;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDrawGizmos()
	{
		if(randomStartAndConnect){
			randomStartAndConnect = false;
			GetStartWaypoint();
			buildLevel = true;
		}
		GetSize ();
		if(createRoadMap){
			createRoadMap = false;
			blindroad = new List<Vector2>();
			blindroadrotation = new List<Vector3>();
			// The grid pads one cell below zero and one beyond the largest coordinate: road
			// reaching x 12 and z 10 gives x -1..13 and z -1..11, 195 segments.
			for(int x = -1; x < width+2; x++){
				for(int z = -1; z < height+2; z++){
					GameObject g = Instantiate(segment) as GameObject;
					
					g.transform.parent = transform;
					g.transform.localPosition = new Vector3 ( (x*segmentSize.x), 0, (z*segmentSize.y));
					g.GetComponent<Segment>().type = 0;
					g.GetComponent<Segment>().position = new Vector2(x, z);
					if(road.Contains(new Vector2(x, z))){ //IF STATEMENT THAT DETERMINES THE GENEREAL STRUCTURE OF THE CITY
						
						//STRAIGHTS
						if((road.Contains(new Vector2(x+1, z)) && road.Contains(new Vector2(x-1, z))) || (road.Contains(new Vector2(x, z+1)) && road.Contains(new Vector2(x, z-1))))
						{
							if(road.Contains(new Vector2(x, z+1)) && road.Contains(new Vector2(x, z-1))){
								g.transform.eulerAngles = new Vector3(0, 90, 0);
							}
							g.GetComponent<Segment>().type = 2; 
						}else{ //OR AN INTERSECTION
							g.GetComponent<Segment>().type = 1;
							if(!crossRoad){
								if(!road.Contains(new Vector2(x+1, z)) && !road.Contains(new Vector2(x, z+1))){
									// GetChild(type) picks the prefab child matching the segment
									// type, so prefab children must be ordered by type. Each
									// grandchild enabled here marks a corner whose two adjacent
									// sides are both off road.
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(0).gameObject.SetActive(true);
								}
								if(!road.Contains(new Vector2(x, z-1)) && !road.Contains(new Vector2(x-1, z))){
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(1).gameObject.SetActive(true);
								}
								if(!road.Contains(new Vector2(x, z-1)) && !road.Contains(new Vector2(x+1, z))){
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(2).gameObject.SetActive(true);
								}
								if(!road.Contains(new Vector2(x-1, z)) && !road.Contains(new Vector2(x, z+1))){
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(3).gameObject.SetActive(true);
								}
							}else{
								// In cross mode each open side enables one child and records the
								// empty neighbour as a blind road, rotated 0 for x neighbours and
								// 90 for z neighbours.
								if(!road.Contains(new Vector2(x+1, z))){
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(0).gameObject.SetActive(true);
									blindroad.Add(new Vector2(x+1, z));
									blindroadrotation.Add(Vector3.zero);
								}
								if(!road.Contains(new Vector2(x, z+1))){
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(1).gameObject.SetActive(true);
									blindroad.Add(new Vector2(x, z+1));
									blindroadrotation.Add(new Vector3(0, 90, 0));
								}
								if(!road.Contains(new Vector2(x, z-1))){
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(2).gameObject.SetActive(true);
									blindroad.Add(new Vector2(x, z-1));
									blindroadrotation.Add(new Vector3(0, 90, 0));
								}
								if(!road.Contains(new Vector2(x-1, z))){
									g.transform.GetChild(g.GetComponent<Segment>().type).transform.GetChild(3).gameObject.SetActive(true);
									blindroad.Add(new Vector2(x-1, z));
									blindroadrotation.Add(Vector3.zero);
								}
							}
							
						}
						g.GetComponent<Segment>().SetSegment();
					}
					randomStartAndConnect = true;
				}
			}
			// Each recorded blind-road cell becomes a straight with its recorded rotation. IndexOf
			// takes the first entry if a cell was recorded twice.
			if(crossRoad){
				foreach(Segment s in GetComponentsInChildren<Segment>()){
					if(blindroad.Contains(s.position))
					{
						s.type = 2;
						s.transform.eulerAngles = blindroadrotation[blindroad.IndexOf(s.position)];
					}
				}
			}
		}
		if(delete){
			delete = false;
			// DestroyImmediate removes the child at once, so index 0 holds the next one until none
			// remain.
			while(transform.childCount > 0){
				DestroyImmediate(transform.GetChild(0).gameObject);
			}
			if(waypointholder != null)
				DestroyImmediate(waypointholder.gameObject);
		}
		if(randomizeRoad){
			// Integer maths: size 10 gives sizeX 15, the rightward limit for the first path.
			sizeX = (size/2) + size;
			randomizeRoad = false;
			RandomizeRoad();
			// Regenerates until the list holds at least size*randomFactor entries, 40 for size 10.
			// Repeated cells count toward this.
			while(road.Count < ((size))*randomFactor)	
			{
				RandomizeRoad();
			}
			createRoadMap = true;
		}
		if(buildLevel){
			buildLevel = false;
			int index = 1;
			waypointholder = new GameObject("Waypoint");
			startWaypoint.transform.parent = waypointholder.transform;
			startWaypoint.gameObject.name = "waypoint"+index.ToString();
			index++;
			foreach(Segment s in GetComponentsInChildren<Segment>()){
				if(s.type == 0){
					// Empty cells lose their first child's renderer. The Segment components are
					// then destroyed, so later GetComponentsInChildren<Segment> calls find none.
					DestroyImmediate(s.transform.GetChild(0).renderer);
				}
				DestroyImmediate(s);
			}
			foreach(RandomChild r in GetComponentsInChildren<RandomChild>()){
				r.Ready();
			}
			for(int i = 0; i < transform.childCount; i++){
				for(int j = 0; j < transform.GetChild(i).childCount; j++){
					if(!transform.GetChild(i).GetChild(j).gameObject.activeSelf)
					{
						DestroyImmediate(transform.GetChild(i).GetChild(j).gameObject);
						// DestroyImmediate shifts later siblings down one index, so j and z step
						// back to revisit the same slot.
						j--;
					}else{
						
						for (int z = 0; z < transform.GetChild(i).GetChild(j).childCount; z++)
						{
							if(!transform.GetChild(i).GetChild(j).GetChild(z).gameObject.activeSelf)
							{
								DestroyImmediate(transform.GetChild(i).GetChild(j).GetChild(z).gameObject);
								z--;
							}
						}												
					}
				}
			}
		}
	
	}
	
	
	/// <summary>
	/// Scans road for the largest x and y, floored. Both start at 0, so negative coordinates never
	/// widen the grid.
	/// </summary>
	void GetSize()
	{
		width = 0;
		height = 0;
		foreach(Vector2 v in road){
			if(v.x > width){
				width = Mathf.FloorToInt(v.x);
			}
			if(v.y > height){
				height = Mathf.FloorToInt(v.y);
			}
		}
	}
	
	/// <summary>
	/// Builds two paths up from the origin, then joins their top ends along one row. Each step adds
	/// two cells in the same direction. Both paths stop at the first even y not below size, so they
	/// end on the same row (size 11 ends at 12).
	/// </summary>
	void RandomizeRoad()
	{
		road = new List<Vector2>();
		float isStraight = 50;
		Vector2 place = new Vector2(0, 0);
		Vector2 place2 = new Vector2(0, 0);
		road.Add(place);
		while(place.y < size)
		{
			Vector2 val;
			if(RandomPercent(isStraight) || place == new Vector2(0, 0))
			{
				if(!road.Contains(place + Vector2.right) && !road.Contains(place + 2*Vector2.right))
				{
					// Going right needs x below sizeX plus any of: a 40% chance, road cells just
					// to the left, or x under 5. Failing that, the path goes up if the left cells
					// are road, else left.
					if((RandomPercent(40) || road.Contains(place - Vector2.right) || road.Contains(place - (2*Vector2.right)) || (place.x < 5)) && place.x < sizeX)
					{
						val = Vector2.right;					
					}else{
						if(road.Contains(place - Vector2.right) || road.Contains(place - (2*Vector2.right)))
						{
							val = Vector2.up;							
						}else{
							val = -Vector2.right;
						}
					}
				}else{
					val = Vector2.up;
				}
			}else{
				val = Vector2.up;
			}
			place += val;
			road.Add(place);
			place += val;
			road.Add(place);
		}
		while(place2.y < size)
		{
			Vector2 val;
			// The second path climbs when the 50% draw passes, road lies one or two cells right,
			// or x exceeds sizeX, provided one of the two checked vertical cells is free.
			// Otherwise it steps right or left, forced right below x 2.
			if((RandomPercent(isStraight) || road.Contains(place2 + Vector2.right) || road.Contains(place2 + (2*Vector2.right)) || place2.x > sizeX)
				&& (!road.Contains(place2 + Vector2.up) || !road.Contains(place2 - (2*Vector2.up))))
			{
				val = Vector2.up;
			}else{
				
				if(RandomPercent(40) || road.Contains(place2 - Vector2.right) || road.Contains(place2 - (2*Vector2.right)) || place2.x < 2)
				{
					val = Vector2.right;
				}else{
					val = -Vector2.right;
				}
			}
			place2 += val;
			road.Add(place2);
			place2 += val;
			road.Add(place2);
		}
		
		float y = place.y;
		float ran = 50;
		// Runs only when the second path ends left of the first; otherwise no joining cells are
		// added.
		for(int x = Mathf.FloorToInt(place2.x+1); x < place.x; x++){
			road.Add(new Vector2(x, y));
			// Dips stay two columns clear of each end. Once down two rows, ran rises to 80, so
			// each further column stays down with 80% chance. The step back up drops ran to 50.
			if(x < place.x -2  && x>Mathf.FloorToInt(place2.x + 1) + 2 && RandomPercent(ran) 
				&& !road.Contains(new Vector2(x, place.y-1)) && !road.Contains(new Vector2(x, place.y-2)))
			{ 
				if(y == place.y){
					y--;
					road.Add(new Vector2(x, y));
					y--;
					road.Add(new Vector2(x, y));
					x++;
					road.Add(new Vector2(x, y));
					ran +=30;
				}
			}else if (y != place.y){
					y++;
					road.Add(new Vector2(x, y));
					y++;
					road.Add(new Vector2(x, y));
					x++;
					road.Add(new Vector2(x, y));
					ran-=30;
			}
		}
		
	}
	
	bool RandomPercent(float percent)
	{
		int val = 0;
		// The loop bound is drawn again on each pass and only the last draw is kept. Percent 40 is
		// true for values 0..39, 40 of 100.
		for(int i = 0; i < Random.Range(5, 20); i++)
			val = Random.Range(0, 100);
		if(val < percent)
		{
			return true;
		}else{
			return false;
		}
	}
	
	void GetStartWaypoint(){
		Segment s;
		do{
			int x = UnityEngine.Random.Range(0, GetComponentsInChildren<Segment>().Length);
			s = GetComponentsInChildren<Segment>()[x];
		}while(s.type != 2 && !s.GetComponentInChildren<Waypoint>());
		startWaypoint = s.GetComponentInChildren<Waypoint>();
		List<Waypoint> w = new List<Waypoint>();
		w.AddRange(GetComponentsInChildren<Waypoint>());
		w.Sort( delegate(Waypoint c1, Waypoint c2) { return Vector3.Distance(startWaypoint.transform.position, c1.transform.position).CompareTo(Vector3.Distance(startWaypoint.transform.position, c2.transform.position)); } );
		for (int i = 0; startWaypoint == w[i]; i++){
			
		}
	}
}
