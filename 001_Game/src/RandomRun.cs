/*
 * Walks the object toward random points on the XZ plane at mSpeed units per second, picking a new
 * point once it is within 1.3 units; nothing moves until Run is called.
 */
using UnityEngine;

public class RandomRun : MonoBehaviour {
    public Vector3 mEndPos = new Vector3(50, 0, 0);
    public float mSpeed = 2.0f;

    Vector3 normalizeSpeed;

    bool runAble = false;


    void Awake () {

    }

	void Start () {

    }

	void LateUpdate () {
        if (!runAble)
            return;
        this.transform.LookAt(mEndPos);

        float length = Mathf.Abs(Vector3.Distance(mEndPos, this.transform.position));
        if (length >= 1.3f) {
            // The direction is fixed when Run picks the target and is not recomputed each frame.
            this.transform.position += normalizeSpeed * mSpeed * Time.deltaTime;
        }
        else{
            Run();
        }
        
        
	}

    public void Run(){
        // The int overload yields whole numbers from -10 to 9; y keeps its inspector value.
        mEndPos.x = Random.Range(-10, 10);
        mEndPos.z = Random.Range(-10, 10);
        normalizeSpeed = Vector3.Normalize(mEndPos - this.transform.position);
        runAble = true;
    }
}
