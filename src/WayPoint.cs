/*
 * Reads its index from its own name minus "A" and its path index from the parent's name minus
 * "path", then asks the grandparent's WaypointMange for the next point; Start must run before any
 * lookup.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour {
	public int curindex;
	public int Curindexparent;
	private WaypointMange waypointmange;

	void Start () {
		curindex=int.Parse(gameObject.name.Replace("A",string.Empty));
		Curindexparent=int.Parse(transform.parent.name.Replace("path",string.Empty));
		waypointmange=transform.parent.parent.GetComponent<WaypointMange>();
	}

	/// <summary>
	/// The next name swaps the index for index plus one, e.g. "A3" gives "A4"; the side lookups
	/// first add 3 to pathindex.
	/// </summary>
	public Vector3 GetNextpoint(){
		return waypointmange.GetNextPoint(Curindexparent,gameObject.name.Replace(curindex.ToString(),(curindex+1).ToString()));
	}

	public Vector3 GetNextpoint_Left(int pathindex){
		pathindex+=3;
		return waypointmange.GetNextPoint_Left(pathindex,gameObject.name.Replace(curindex.ToString(),(curindex+1).ToString()));
	}

	public Vector3 GetNextpoint_Right(int pathindex){
		pathindex+=3;
		return waypointmange.GetNextPoint_Right(pathindex,gameObject.name.Replace(curindex.ToString(),(curindex+1).ToString()));
	}
}
