/*
 * Publishes an instance's inspector settings through static read-only properties, so other code
 * can read them without a reference. Start copies every field into the statics and sets
 * IsOpenFxEditor; until some instance has started, the flag stays false and the strings are null.
 * With several instances, the last one to start wins.
 */
using UnityEngine;

public class FxEditorData : MonoBehaviour {

    public string 怪物模型;
    public string 子弹模型;
    public string 爆炸特效;
    public bool 关闭伤害;
    public string ai;
    public bool 满怒;

    private static string monsterModel;
    private static string bulletModel;
    private static string boomFx;
    private static bool isCloseDamage;
    private static string editorAI;
    private static bool isFullAnger;
    // Use this for initialization
    static bool isOpenFxEditor = false;
    void Start()
    {
        isOpenFxEditor = true;
        monsterModel = 怪物模型;
        bulletModel = 子弹模型;
        boomFx = 爆炸特效;
        isCloseDamage = 关闭伤害;
        editorAI = ai;
        isFullAnger = 满怒;
    }

    public static bool IsOpenFxEditor
    {
        get { return isOpenFxEditor; }
    }

    public static string MonsterModel
    {
        get { return monsterModel; }
    }

    public static string BulletModel
    {
        get { return bulletModel; }
    }

    public static string BoomFx
    {
        get { return boomFx; }
    }

    public static bool IsCloseDamage
    {
        get { return isCloseDamage; }
    }

    public static string EditorAI
    {
        get { return editorAI; }
    }
    public static bool IsFullAnger
    {
        get { return isFullAnger; }
    }
}
