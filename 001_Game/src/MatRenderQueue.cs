/*
 * On Start, sets every SkinnedMeshRenderer material under this object to the render_queue value
 * and tags its Queue accordingly.
 */
using UnityEngine;
using System.Collections;

public class MatRenderQueue : MonoBehaviour {
    public int render_queue = 1000;
	// Use this for initialization
	void Start () {
        Update_Render_Queue();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Update_Render_Queue()
    {
        SkinnedMeshRenderer[] renderers = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (Renderer r in renderers)
        {          
            // sharedMaterials edits the material assets themselves, so every other renderer using
            // them gets the same queue.
            Material[] mats = r.sharedMaterials;
            foreach (var mat in mats)
            {
            
                mat.SetOverrideTag("Queue", "Transparent+" + render_queue);
                mat.renderQueue = render_queue;
                Debug.Log("------" + mat.GetTag("Queue", true));
            }
        }
        
    }
}
