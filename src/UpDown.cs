/*
 * Turns touches on two square screen regions into input: 1 on the up square, -1 on the down
 * square, and 0 otherwise or while time is paused.
 */
using UnityEngine;

public class UpDown : MonoBehaviour {
	public float x;
	public float y;
	public float width;
    
    public Texture2D up;
    public Texture2D down;
	
	private float xC;
	private float yC;
	public float widthC;

	public float input;

	private Rect rUp;
	private Rect rDown;
	
	// Use this for initialization
	void Start () {
	
		widthC = Screen.width*width;

		xC = Screen.width*x;
		yC = Screen.height-widthC*3;

		// Touch coordinates start at the bottom of the screen, so with widthC 80 the up square
		// spans y 160-240 and the down square y 0-80, both starting at x = xC.
		rUp = new Rect(xC, Screen.height-(yC+widthC), widthC, widthC);
		rDown = new Rect(xC, Screen.height-(yC+widthC*3), widthC, widthC);


	}
	
	// Update is called once per frame
	void Update () {
		input = 0;
		if(Time.timeScale!=0) {
			foreach (Touch t in Input.touches) {
				if(Contains(t.position, rUp)) {
					input = 1;
				} else if (Contains(t.position, rDown)) {
					input = -1;
				}
			}
		}
	}

	bool Contains(Vector2 v, Rect r) {
		if(v.x > r.x && v.x < r.x + r.width && v.y > r.y && v.y < r.y + r.height) {
			return true;
		} 
		return false;
	}

	void OnGUI() {
		if(Time.timeScale!=0) {
		}
	}
}
