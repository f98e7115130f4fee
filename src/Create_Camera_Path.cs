/*
 * Runs once in the editor: copies the scene object named Cam_Path, parents the copy here as
 * Walkthrough_Path, and moves every track piece's spline node under it from last to first. Each
 * node gets a zero-padded name and a SplineControlNode. The copy's Spline is stored in Track_Data,
 * then the component removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Create_Camera_Path : MonoBehaviour
{
    My_Track_Objs MTO;

    public GameObject Prefab_Spline;

    void Update ()
    {
        Prefab_Spline = GameObject.Find("Cam_Path");

        MTO = GetComponent<My_Track_Objs>();

        int Total_Tracks = MTO.My_Objs.Count;

       
        string StrNum = string.Empty;

        GameObject CamPath = Instantiate(Prefab_Spline);

        CamPath.transform.SetParent(transform);
        CamPath.name = "Walkthrough_Path";
        CamPath.transform.localScale = Vector3.one;
        CamPath.transform.localEulerAngles = Vector3.zero;
        CamPath.transform.position = MTO.My_Objs[Total_Tracks - 1].GetComponent<My_Spline_Node>().Node.transform.position;

        // Places the path 2 units past the last piece's node on every axis.
        CamPath.transform.position = new Vector3(CamPath.transform.position.x + 2, CamPath.transform.position.y + 2, CamPath.transform.position.z + 2);

        for (int i = Total_Tracks - 1; i >= 0; i--)
        {
            // Padding makes names sort by index: 7 becomes 0007 and 12 becomes 0012, while 123
            // becomes 00123.
            if(i.ToString().Length == 1)
            {
                StrNum = "000" + i.ToString();
            }
            else
            {
                StrNum = "00" + i.ToString();
            }

            MTO.My_Objs[i].GetComponent<My_Spline_Node>().Node.name = StrNum;
            MTO.My_Objs[i].GetComponent<My_Spline_Node>().Node.transform.SetParent(CamPath.transform);
            MTO.My_Objs[i].GetComponent<My_Spline_Node>().Node.AddComponent<SplineControlNode>();
        }
       

        GetComponent<Track_Data>().S = CamPath.GetComponent<Spline>();
        DestroyImmediate(this);
    }
}
