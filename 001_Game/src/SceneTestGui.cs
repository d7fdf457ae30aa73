/*
 * Test harness with three on-screen buttons. The first spawns clones of the hidden characterGo
 * template at random spots and gives each a DressPlayer and a started RandomRun. The second turns
 * the Animator of every spawned character on or off together. The third asks every DressPlayer to
 * add or remove its Animator. LateUpdate moves the camera only while followTarget is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneTestGui : MonoBehaviour {

    public GameObject characterGo;

    private GameObject mCamera;
    private GameObject followTarget;

    int curCharacterNum;
    Vector3 cameraInitPos;

    List<GameObject> characterList = new List<GameObject>();

    bool enableAnimator = true;

    void Awake () {
        mCamera = GameObject.Find("Camera");
        // Without a camera, Awake stops before hiding the template or caching the camera's
        // position.
        if(mCamera == null) {
            Debugger.LogError("no camera");
            return;
        }
        cameraInitPos = mCamera.transform.position;
        // The template stays inactive; each clone is activated on its own in AddCharacter.
        characterGo.SetActive(false);
        curCharacterNum = 0;
    }

    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }

    void LateUpdate() {
        if(followTarget && mCamera) {
            mCamera.transform.LookAt(followTarget.transform.position);
            // For example, start (2,5,-10) and target (3,0,4) give a camera position of (1,5,14).
            float x = followTarget.transform.position.x - cameraInitPos.x;
            float z = followTarget.transform.position.z - cameraInitPos.z;
            mCamera.transform.position = new Vector3(x, cameraInitPos.y, z);
        }
    }

    void OnGUI() {
        GUI.TextArea(new Rect(30, 0, 200, 30), "当前角色数量：" + curCharacterNum);

        if (GUI.Button(new Rect(30, 40, 100, 100), "add player")) {
            AddCharacter();
        }

        if (GUI.Button(new Rect(150, 40, 100, 100), "Play Or Stop")) {
            SetAnimatorEnable();
        }

        if (GUI.Button(new Rect(270, 40, 100, 100), "Add Or Remove")) {
            AddOrRemoveAni();
        }
    }


    void AddCharacter() {
        if(characterGo == null) {
            return;
        }

        Vector3 pos = new Vector3(0f, 0.5f, 0f);
        pos.x = Random.Range(-10f, 10f);
        pos.z = Random.Range(-10f, 10f);

        GameObject newCharacter = GameObject.Instantiate(characterGo);
        newCharacter.SetActive(true);
        newCharacter.transform.position = pos;
        // Adding DressPlayer to an active object runs its Awake at once, so the dressed model
        // exists before RandomRun starts.
        newCharacter.AddComponent<DressPlayer>();

        // The template must already carry RandomRun, because it is fetched here, not added.
        RandomRun run = newCharacter.GetComponent<RandomRun>();
        run.Run();

        characterList.Add(newCharacter);
        curCharacterNum++;
    }

    void SetAnimatorEnable() {
        // A single shared flag sets every character to the same state, whatever each one had
        // before.
        enableAnimator = !enableAnimator;
        foreach(GameObject character in characterList) {
            if(character == null) {
                continue;
            }

            // The Animator is searched in children, because DressPlayer places the model under the
            // character.
            Animator ani = character.GetComponentInChildren<Animator>();
            if(ani == null) {
                continue;
            }

            ani.enabled = enableAnimator;
        }
    }

    void AddOrRemoveAni () {
        foreach(GameObject character in characterList) {
            if(character == null) {
                continue;
            }

            DressPlayer player = character.GetComponentInChildren<DressPlayer>();
            if(player == null) {
                continue;
            }
            player.AddOrRemoveAni();
        }
    }
}
