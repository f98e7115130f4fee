/*
 * Edits obstacles in the editor one request at a time: the chosen Operation runs on the next
 * Update, then the component disables itself. Add spawns only when nothing is tracked. Replace
 * destroys any tracked obstacle and then spawns a new one. Delete destroys the obstacle and clears
 * the reference. Spawned obstacles come from a Resources prefab named after the selected enum
 * value, placed at Pos and parented beside this object.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Add_Obstacle : MonoBehaviour
{
    public GameObject Current_Obstacle;

    public Transform Pos;
    public enum Obstacle_Operation
    {
        Add,
        Replace,
        Delete
    };
    public Obstacle_Container.Obstacle obstacle;

    public Obstacle_Operation Operation;

    void Update ()
    {
        switch (Operation)
        {
            case Obstacle_Operation.Replace:

                if (Current_Obstacle)
                {
                    DestroyImmediate(Current_Obstacle);

                    Add_New_Obstacle();

                    Debug.Log("Obstacle Replaced..");
                }
                else
                {
                    Add_New_Obstacle();
                    Debug.Log("There was no obstacle to replace with, Hence added a new obstacle");
                }
                break;

            case Obstacle_Operation.Add:
                if (!Current_Obstacle)
                {
                    Add_New_Obstacle();

                    Debug.Log("Obstacle Added..");
                }
                else
                {
                    Debug.Log("Obstacle already added. Will not add new obstacle");
                }
                break;

            case Obstacle_Operation.Delete:

                if (Current_Obstacle)
                {
                    Delete_Obstacle();
                    Debug.Log("Obstacle Deleted..");
                }
                else
                {
                    Debug.Log("No obstacle to delete..");
                }
                break;
        }
      
        // Disabling here makes each operation a single action; enable the component again to run
        // the next one.
        enabled = false;
    }

    void Add_New_Obstacle()
    {
        // The enum name is used as the Resources path, so a prefab of exactly that name must exist
        // under a Resources folder, and Pos must already be set.
        GameObject Prefab = Instantiate(Resources.Load(obstacle.ToString()) as GameObject, Pos.position, Pos.rotation) as GameObject;

        Current_Obstacle = Prefab;

        Prefab.name = obstacle.ToString();

        // Parenting to this object's parent makes the obstacle a sibling rather than a child.
        Prefab.transform.SetParent(transform.parent);
    }

    void Delete_Obstacle()
    {
        DestroyImmediate(Current_Obstacle);
        Current_Obstacle = null;
    }
}
