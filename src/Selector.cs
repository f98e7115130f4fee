/*
 * Keeps the list of selectable skin objects, only one of them active at a time, and each one's
 * locked state, saved in PlayerPrefs per index. Awake publishes the instance for the menus to use.
 * Start hides all objects, reloads the lock flags, shows the first object, and registers it with
 * Utility if nothing has been chosen yet.
 */
using UnityEngine;

public class Selector : MonoBehaviour {

    public static Selector instance;
    public int selectionId;
    public int currentSelection;

    [System.Serializable]
    public struct SelectionObject {
        public GameObject gameObject;
        public string name;
        [HideInInspector]
        public bool locked;
        public int creditCost;
    }

    [SerializeField]
    public SelectionObject[] objects;

    public int setObject;

    void Awake() {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        int setObject = 0;
        for(int i = 0; i < objects.Length; i++) {
            objects[i].gameObject.SetActive(false);
            objects[i].gameObject.transform.localPosition = Vector3.zero;
            if(i==0) {
                objects[i].locked = false; 
            } else {
                // A nonzero key, written by CurrentSelectionUnlock, unlocks the object; a missing
                // key reads 0, so every object after the first starts locked.
                if(PlayerPrefs.GetInt("SelectionObject"+i)==0) {
                    objects[i].locked = true;
                } else {
                    objects[i].locked = false;
                }
            }
        }
        
        SelectObject(setObject);
        currentSelection = setObject;
        if(Utility.instance.selectedObject == null) {
            SetSelection();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SelectObject(int i) {
        // Hides the outgoing object first, so only one stays visible.
        objects[currentSelection].gameObject.SetActive(false);
        currentSelection = i;
        objects[currentSelection].gameObject.SetActive(true);
    }

    public bool IsCurrentSelectionLocked() {
        return objects[currentSelection].locked;
    }

    public int CurrentSelectionCost() {
        return objects[currentSelection].creditCost;
    }

    public string CurrentSelectionName() {
        return objects[currentSelection].name;
    }

    public void CurrentSelectionUnlock() {
        objects[currentSelection].locked = false; 
        PlayerPrefs.SetInt("SelectionObject"+currentSelection, 1);
    }

    public void Switch(int i) {
        int v = currentSelection+i;

        // Wraps for steps of one: with four objects, 3+1 goes to 0 and 0-1 goes to 3.
        if(v >=objects.Length) {
            v = 0;
        } else if(v < 0) {
            v = objects.Length-1;
        }
        SelectObject(v);
    }

    public void SetSelection() {
        Utility.instance.SetSelection(objects[currentSelection].gameObject);
        
        setObject = currentSelection;
    }
}
