/*
 * Sets up the ball at scene start. It loads prefabs Ball_1 to Ball_7 from Resources and gives the
 * ball the mesh of the saved Selected_Ball choice. It then copies the startposition object's pose
 * to the ball and the follower's rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class Start_Game : MonoBehaviour {

	public List<Mesh> Ball_Meshes;
	public GameObject Ball;
	public  Transform Start_Pos , Ball_Follower ;

	void Start () {

		Start_Pos = GameObject.Find ("startposition").transform;
		Ball.transform.SetParent (null);
		Ball_Meshes = new List<Mesh> ();

		for (int i=1; i<=7; i++) {
			GameObject Go = Resources.Load ("Ball_"+i) as GameObject;
			Ball_Meshes.Add (Go.GetComponent<MeshFilter>().sharedMesh);
		}

		// Selected_Ball is 1-based with default 1, so it is reduced by one to index the list.
		Ball.GetComponent<MeshFilter> ().mesh = Ball_Meshes [PlayerPrefs.GetInt ("Selected_Ball", 1) - 1];
		Ball.transform.position = Start_Pos.position;
		Ball.transform.eulerAngles = Start_Pos.eulerAngles;
		Ball_Follower.eulerAngles = Start_Pos.eulerAngles;


	}
}
