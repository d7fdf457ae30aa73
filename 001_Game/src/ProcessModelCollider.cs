using UnityEngine;

/// <summary>
/// Fades the model's renderers while another collider is inside the trigger.
/// </summary>
public class ProcessModelCollider : MonoBehaviour {
    SkinnedMeshRenderer[] smrs;
    MeshRenderer[] mrs;
	// Use this for initialization
	void Start () {
        smrs = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        mrs = this.gameObject.GetComponentsInChildren<MeshRenderer>(); 
	}
	
	void OnTriggerEnter (Collider other) {
        SetAlpha(smrs,0.3f);
        SetAlpha(mrs,0.3f); 
	}
    void OnTriggerExit(Collider other)
    {
        SetAlpha(smrs, 1f);
        SetAlpha(mrs, 1f);
    }

    void SetAlpha(Renderer[] rs,float alpha)
    {
        if (rs == null)
            return;
        
        foreach (Renderer r in rs)
        {
            // sharedMaterials edits the material assets themselves, so every object using them
            // fades too.
            Material[] mats = r.sharedMaterials;
            foreach (Material mat in mats)
            {
                // Shaders without an _Alpha property are left visually unchanged.
                mat.SetFloat("_Alpha", alpha);
            }
        }
    }

}
