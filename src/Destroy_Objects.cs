/*
 * Update destroys the listed box colliders one per frame, with L counting from zero, and prints a
 * message every frame once the list is used up. Destroy_Component fills the list by finding a box
 * collider, recording it, hiding its object and rescheduling itself after 0.02 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Destroy_Objects : MonoBehaviour
{
    public string Obj_Name;

    public BoxCollider Obj;

    public int L;
    public List<BoxCollider> Objs = new List<BoxCollider>();
	void Start ()
    {
        L = 0;
	}

    void Update()
    {
        if (L < Objs.Count)
        {
            // The true argument also lets asset components be destroyed.
            DestroyImmediate(Objs[L], true);
            L++;
        }
        else
        {
            print("All Components Destroyed");
        }
    }

    void Destroy_Component()
    {
        Obj = FindObjectOfType<BoxCollider>();

        if (Obj)
        {
            print("Component is being added from : " + Obj.name);
            Objs.Add(Obj);
            // FindObjectOfType skips inactive objects, so hiding this one lets the next search
            // return a different collider.
            Obj.gameObject.SetActive(false);
        }
        else
        {
            CancelInvoke("Destroy_Component");
            print("Object not found");
            enabled = false;
        }

        Invoke("Destroy_Component", 0.02f);
    }
}
