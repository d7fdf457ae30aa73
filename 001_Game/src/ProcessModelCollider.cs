using UnityEngine;

/// <summary>
/// Fades the model's renderers while another collider is inside the trigger.
/// </summary>
public class ProcessModelCollider : MonoBehaviour {
    SkinnedMeshRenderer[] smrs;
    MeshRenderer[] mrs;
    int inside;
	// Use this for initialization
	void Start () {
        smrs = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        mrs = this.gameObject.GetComponentsInChildren<MeshRenderer>(); 
	}
	
	void OnTriggerEnter (Collider other) {
        inside++;
        SetAlpha(smrs,0.3f);
        SetAlpha(mrs,0.3f); 
	}
    void OnTriggerExit(Collider other)
    {
        // Opaque again only when the last collider inside has left.
        if (--inside > 0)
            return;
        SetAlpha(smrs, 1f);
        SetAlpha(mrs, 1f);
    }

    void SetAlpha(Renderer[] rs,float alpha)
    {
        if (rs == null)
            return;
        
        foreach (Renderer r in rs)
        {
            // materials gives this renderer its own copies, so other objects sharing the
            // material assets do not fade.
            Material[] mats = r.materials;
            foreach (Material mat in mats)
            {
                // Shaders without an _Alpha property are left visually unchanged.
                mat.SetFloat("_Alpha", alpha);
            }
        }
    }

}
