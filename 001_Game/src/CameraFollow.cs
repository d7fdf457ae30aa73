using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
    public GameObject character;

    void Awake () {

    }
	
	void Start ()
	{

        
    }

    // Update is called once per frame
    void Update () {


	}

    void LateUpdate()
    {
        // character must be assigned, or this throws every frame.
        transform.LookAt(character.transform.position);
    }
}
