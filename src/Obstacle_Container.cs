/*
 * Names the obstacle prefabs; Add_Obstacle loads each one from Resources by its member name, so
 * the names must match the prefab names exactly.
 */
using UnityEngine;

public class Obstacle_Container : MonoBehaviour
{
    public enum Obstacle
    {
       Arc_1,
       Arc_2,
       AutoDoor,
       Box_1,
       Box_2,
       Box_3,
       Box_4,
       Box_5,
       Box_6,
       Box_7,
       Box_8,
       Hill,
       Jumper,
       Loop,
       Ramp_1,
       Roto_1,
       Roto_2,
       Roto_3,
    }
}
