/*
 * Holds a piece's attachment points; the builders use Ends[0] as the place for the next piece.
 */
using UnityEngine;
using System.Collections.Generic;

public class My_Ends : MonoBehaviour
{
   public List<Transform> Ends;
}
