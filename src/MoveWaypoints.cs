/*
 * Drives a rider along a graph of Waypoint nodes, steering each frame toward a target point set
 * sideways from the current node by lane. When the target is reached or passed, GetWaypoint picks
 * the next node, staying on nodes that share the current node's parent. At the end of that chain a
 * non-biker takes a random unvisited connection, while the biker takes nextCross, which Check
 * chose ahead of time and drew through dt. The biker also scores, speeds up, spawns newspapers and
 * animates the lane changes made by ChangeLanes.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveWaypoints : MonoBehaviour {
	public List<Waypoint> ways = new List<Waypoint>();
	
	private Waypoint nextW;
	private Vector3 nextWpos;
	public float speed = 5f;
	public int lane = 2;
	public bool reverse;
	public bool isBiker= true;
	public bool isAuto;
	public GameObject newspaperObject;
	private int index;
	public Waypoint[] spawningwaypoints;
	private bool isRevive;
	private int t;
	public static Transform biker;
	public int timeForIncreasingSpeed = 90;
	private float timerSpeed;
	public GameObject paperBoy;
	public bool isHuman;
	public ShowObstacles sObject;
	public ShowObstacles streetlightObjects;
	public ShowObstacles signboardObjects;
	/// <summary>
	/// A helper object created on first need. It is placed on a node and aimed at the following
	/// node, so its right axis runs across the road for lane offsets.
	/// </summary>
	private GameObject help;

	//TURN 
	public DrawTurn dt;
	private Waypoint nextCross;
	private List<Waypoint> pasways = new List<Waypoint>(); 
	private List<Waypoint> allPassways;
	public float changespeedUp = 1f;

	//ROTATE
	public float angularSpeed = 2f;
	private Vector3 look = Vector3.zero;

	private int lastanim;
	private bool busy;


	void OnEnable(){
		// A revived rider keeps its place. Otherwise it starts at a spawn waypoint, raised 0.3
		// units, and aims at that node.
		if (!isRevive) {
			int randomIndex = Random.Range (0, spawningwaypoints.Length - 1);
			gameObject.transform.position = spawningwaypoints [randomIndex].transform.position + new Vector3 (0, 0.3f, 0);
			nextW = spawningwaypoints [randomIndex];
			Vector3 pos = nextW.transform.position;
			pos = new Vector3 (pos.x, transform.position.y, pos.z);
			nextWpos = pos;

			if (isBiker) {
				biker = transform;
			}

			if (!isBiker) {
				if (Vector3.Distance (paperBoy.transform.position, transform.position) < 18) {
					Destroy (gameObject);
				}
			}
		}
	}

	void Start () {
		
	}

	void OnDestroy () {
		Destroy (help);
	}
	
	void Update () {
		//GET NEXT POINT
		if (Vector3.Distance(transform.position, nextWpos ) < 0.5f || transform.InverseTransformPoint(nextWpos).z < 0f) {
			pasways.Add (nextW);
			nextWpos = GetWaypointPosition ();
			if (isBiker) {
				Constants.IncreaseDistance ();
				Constants.currentScore += 2;
			}
		}
		//Rotate
		look = nextWpos - transform.position;
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation(look), Time.deltaTime*speed*changespeedUp*angularSpeed);
		transform.position += transform.forward * Time.deltaTime * speed;

		//Anim
		if (isBiker) {
			AnimationPlay ();
		}
		// Each time Constants.canChangeSpeed is raised, the biker gains 1 speed, up to 15. It then
		// clears the flag so the raise counts once; from the default 5 that takes ten raises.
		if (isBiker && Constants.canChangeSpeed && speed < 15.0f) {
			speed = speed + 1.0f;
			timerSpeed = 0.0f;
			Constants.canChangeSpeed = false;

			if (Constants.canIncreaseObstacles) {
				Debug.Log ("-----------------Increasing obstacles----------------");
				sObject.ShowRandomObstacles ();
				streetlightObjects.ShowRandomStreetlights ();
				signboardObjects.ShowSignBoards ();
				Constants.canIncreaseObstacles = false;
			} 

		}
		if(isAuto){
			RaycastHit hit;
			// Outer lanes 0 and 4 move one lane inward when a ray 5 units ahead hits something
			// other than another rider. Lanes 1 and 3 move outward when the ray beside them is
			// clear, and lane 2 is not changed here.
			if(lane == 0 || lane == 4){
				if(Physics.Raycast(transform.position + transform.up, transform.forward, out hit, 5f) && hit.transform.GetComponent<MoveWaypoints>() == false){
					if(lane == 4){
						lane = 3;
					}
					if(lane == 0){
						lane = 1;
					}
				}
			} else {
				Vector3 vpo = Vector3.zero;
				if(lane == 3)
					vpo = transform.position + transform.right;
				else if(lane == 2){
					vpo = transform.position - transform.right;
				} else {
					vpo = transform.position - transform.right;
				}
				if(!Physics.Raycast(vpo + transform.up, transform.forward, out hit, 5f)){
					if(lane == 3){
						lane = 4;
					}

					if(lane == 1){
						lane = 0;
					}
					
				}
			}
		}
	}

	void OnDrawGizmos(){
		if(isAuto){
			if(lane == 0 || lane == 4){
				Gizmos.DrawRay(transform.position + transform.up, transform.forward * 2);
			} else {
				Vector3 vpo = Vector3.zero;
				if(lane == 3)
					vpo = transform.position + transform.right;
				else if(lane == 2){
					vpo = transform.position - transform.right;
				} else {
					vpo = transform.position - transform.right;
				}
				Gizmos.DrawRay(vpo + transform.up, transform.forward*2);
			}
		}
	}

	
	Vector3 GetWaypointPosition(){
		nextW = GetWaypoint ();
		if (help == null) {
			help = new GameObject();
		}
		Transform helpTransform = help.transform;
		helpTransform.position = nextW.transform.position;

		if (GetWaypoint (nextW) != null) {
			helpTransform.LookAt (
					GetWaypoint (nextW).transform.position);
		}
		// The offset is 2 * lane - 4 units along the road's right axis: lane 0 gives -4, lane 2
		// gives the node itself, and lane 4 gives +4. Height stays at the rider's own.
		Vector3 pos = nextW.transform.position - helpTransform.right * 4 + helpTransform.right * 2 * (lane);
		pos = new Vector3 (pos.x, transform.position.y, pos.z);
		return pos;
	}

	Vector3 GetCurrentWaypointPosition(){
		if (help == null) {
			help = new GameObject();
		}
		Transform helpTransform = help.transform;
		helpTransform.position = nextW.transform.position;
		
		helpTransform.LookAt (
			GetWaypoint (nextW).transform.position);
		Vector3 pos = nextW.transform.position - helpTransform.right * 4 + helpTransform.right * 2 * (lane);
		pos = new Vector3 (pos.x, transform.position.y, pos.z);
		return pos;
	}

	Vector3 GetWaypointPositionTurn(){
		if (help == null) {
			help = new GameObject();
		}
		Transform helpTransform = help.transform;
		helpTransform.position = nextW.transform.position;

		helpTransform.LookAt (GetWaypoint (nextW).transform.position);
		Vector3 pos = nextW.transform.position - helpTransform.right * 4 + helpTransform.right * 2 * (lane);
		pos = new Vector3 (pos.x, transform.position.y, pos.z);
		return pos;
	}

	//Returns a random waypoint, which wasn't already cheked for
	Waypoint GetWaypoint(){
		List<Waypoint> arr = new List<Waypoint>();
		if (nextW == null) {
			arr.AddRange(FindObjectsOfType(typeof(Waypoint)) as Waypoint[] );
			arr.Sort((c1, c2) => Vector3.Distance(transform.position, c1.transform.position).CompareTo(Vector3.Distance(transform.position, c2.transform.position)));
			return arr[0];
		}
		foreach (var item in nextW.connections) {
			if(!pasways.Contains(item) && item.transform.parent == nextW.transform.parent){
				return item;
			}
		}
		foreach (var item in nextW.connections) {
			if(!pasways.Contains(item)){
				arr.Add(item);
			}
		}
		// Reaching a crossing clears the visited list. The biker then takes the crossing Check
		// planned, and other riders pick at random among the unvisited connections.
		pasways = new List<Waypoint>();
		Waypoint xW;
		if (isBiker) {
			xW = nextCross;
		} else {
			xW = arr [Random.Range (0, arr.Count)];
		}

		// While Constants.numberOfNewspaper is below 10 and the chosen node's parent has at least
		// six children, a newspaper spawns one unit above child 0, 1 or 2 of that parent.
		if (Constants.numberOfNewspaper < 10 && isBiker && xW.transform.parent.childCount >= 6) {
			int index = Random.Range(0, 3);
			Vector3 pos = xW.transform.parent.GetChild (index).position;
			Quaternion rot = xW.transform.parent.GetChild (index).localRotation;
			GameObject g = Instantiate (newspaperObject, pos + Vector3.up, rot) as GameObject;
		}

		return xW;
	}

	/// <summary>
	/// Looks one node past the given one, whose parameter hides the nextW field, without changing
	/// pasways. A same-parent successor is passed to Check; otherwise the planned nextCross is
	/// returned.
	/// </summary>
	Waypoint GetWaypoint(Waypoint nextW){
		List<Waypoint> arr = new List<Waypoint>();
		if (nextW == null) {
			arr.AddRange(FindObjectsOfType(typeof(Waypoint)) as Waypoint[] );
			arr.Sort((c1, c2) => Vector3.Distance(transform.position, c1.transform.position).CompareTo(Vector3.Distance(transform.position, c2.transform.position)));
			return arr[0];
		}
		foreach (var item in nextW.connections) {
			if(!pasways.Contains(item) && item.transform.parent == nextW.transform.parent){
				Check(item, 1);
				return item;
			}
		}
		return nextCross;
	}

	/// <summary>
	/// Walks forward along same-parent links on a copy of pasways, counting steps in n. More steps
	/// than maxlines means no crossing is near, so nextCross is cleared. Exactly maxlines with
	/// nothing planned picks a random unvisited connection of wc, the node the last step started
	/// from, and for the biker draws the turn.
	/// </summary>
	void Check(Waypoint nextW, int maxlines){
		bool cross = false;
		allPassways = new List<Waypoint> ();
		allPassways.AddRange (pasways);
		int n = 0;
		Waypoint wc = nextW;
		while (CheckW (nextW) != null && n <= maxlines) {
			wc = nextW;
			nextW = CheckW(nextW);
			n++;
		}
		if (n > maxlines)
			nextCross = null;
		else if (n == maxlines && nextCross == null) {
			List<Waypoint> pays = new List<Waypoint>();
			foreach (var item in wc.connections) {
				if(!allPassways.Contains(item)){
					pays.Add(item);
				}
			}
			nextCross = pays[Random.Range(0, pays.Count)];
			if(isBiker)
				dt.Draw(wc.transform.parent, nextCross.transform.parent);
		}
	}

	/// <summary>
	/// Returns the first unvisited same-parent connection and marks it in allPassways, so no node
	/// is returned twice within one Check.
	/// </summary>
	Waypoint CheckW(Waypoint w){
		if (w == null)
			return null;
		foreach (var item in w.connections) {
			if(!allPassways.Contains(item) && w.transform.parent == item.transform.parent){
				allPassways.Add (item);
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Ignored while this object is tweening, and limited to lanes 0 to 4. Example: lane 2 with num
	/// -1 gives lane 1, the left turn clip, a +10 degree roll, and a 0.1 s shift of one unit
	/// sideways and half a unit forward. help must already exist.
	/// </summary>
	public void ChangeLanes(int num){
		if (LeanTween.isTweening (gameObject))
			return;
		if (lane + num <= 4 && lane + num >= 0) {
			Transform helperT = help.transform;
			helperT.position = nextW.transform.position;
			helperT.LookAt (
					GetWaypoint (nextW).transform.position);
		

			transform.position = new Vector3(transform.position.x, 0.308f, transform.position.z);
			int closelane = lane;
			lane += num;
			changespeedUp = 2;
			lastanim = num;
			animation["rig|TurnRight"].speed = 1f;
			animation["rig|TurnLeft"].speed = 1f;
			if (closelane < lane) {
				animation.Play ("rig|TurnRight");
			} else {
				animation.Play ("rig|TurnLeft");
			}
			transform.eulerAngles += Vector3.forward * num * -10;
			LeanTween.move (gameObject, transform.position + helperT.right * num + 0.5f * helperT.forward, 0.1f);

			// A target less than 2 units ahead is treated as reached and the next node is taken.
			// Otherwise the current node is retargeted for the new lane.
			if (transform.InverseTransformPoint (nextWpos).z < 2) {
				pasways.Add (nextW);
				nextWpos = GetWaypointPosition ();
			} else {
				nextWpos = GetWaypointPositionTurn();
			}
		}
	}

	/// <summary>
	/// Once the turn clip ends, it is replayed backwards from its end to bring the biker upright.
	/// lastanim is then cleared, so the cycle clip blends in on the next call.
	/// </summary>
	public void AnimationPlay(){

		if (isBiker && !animation.isPlaying) {
			if (lastanim != 0) {
				animation["rig|TurnRight"].speed = -1f;
				animation["rig|TurnLeft"].speed = -1f;
				animation["rig|TurnRight"].time = animation["rig|TurnRight"].length;
				animation["rig|TurnLeft"].time = animation["rig|TurnLeft"].length;
				if (lastanim > 0) {
					animation.Play ("rig|TurnRight");
				} else {
					animation.Play ("rig|TurnLeft");
				}
				lastanim = 0;
			} else {
				animation.Blend ("rig|Cycle");
			}
		}
	}

	public void SetRevive(bool rev){
		isRevive = true;
	}
}
