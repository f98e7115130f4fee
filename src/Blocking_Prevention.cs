using UnityEngine;

public class Blocking_Prevention : MonoBehaviour {

    public bool IsActive;
    [Range(0,1)]
    public float Transparency;
    public Material mat_trans, mat_opeq;

	// When something enters the trigger, call method to make it transparent
	void OnTriggerEnter (Collider C) {
        if (IsActive)
        {
            // Only objects carrying both a Renderer and a Block_Data component fade.
            if (C.gameObject.GetComponent<Renderer>() && C.gameObject.GetComponent<Block_Data>())
            {
                // .materials gives this renderer its own copies, so other objects sharing a
                // material keep their look.
                Material[] temp = C.gameObject.GetComponent<Renderer>().materials;
                foreach (Material m in temp)
                {
                    // Only the shader changes; colour keeps its RGB and alpha becomes
                    // Transparency, 0 to 1.
                    m.shader = mat_trans.shader;
                    Color new_col = m.color;
                    new_col.a = Transparency;
                    m.color = new_col;
                }
            }
        }
	}

    // When something leaves the trigger, make it opaque again
    void OnTriggerExit(Collider C)
    {
        if (IsActive)
        {
            if (C.gameObject.GetComponent<Renderer>() && C.gameObject.GetComponent<Block_Data>())
            {
                Material[] temp = C.gameObject.GetComponent<Renderer>().materials;
                foreach (Material m in temp)
                {
                    m.shader = mat_opeq.shader;
                    Color new_col = m.color;
                    // Alpha returns to a full 1, not to whatever the material had before.
                    new_col.a = 1;
                    m.color = new_col;
                }
            }
        }
    }
}
