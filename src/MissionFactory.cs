/*
 * Instantiates stage prefabs from Resources under SceneManager's Scene/Stage child: a numbered
 * scene, initialised with mv and the monster data for type, or a secret scene returned as a plain
 * GameObject.
 */
using UnityEngine;

public class MissionFactory
{
    public static Scene CreateScene(int sv, int mv, int type, SceneType scenetype)
    {
        // sv selects the prefab, e.g. sv 3 loads Stage/Scene/Scene/3.
        Scene component = (Object.Instantiate(Resources.Load("Stage/Scene/Scene/" + sv), MonoSingleton<SceneManager>.Instance.transform.Find("Scene").Find("Stage")) as GameObject).GetComponent<Scene>();
        component.InitScene(mv, MonsterManager.GetSceneMonsterData(type), scenetype);
        return component;
    }

    public static float bb(float t, float b, float c, float d)
    {
        // Linear blend: start b plus change c scaled by t/d, e.g. t 1, b 0, c 10, d 4 gives 2.5.
        return (float)((double)c * (double)t / (double)d + (double)b);
    }

    public static GameObject CreateSecretScene(int mv)
    {
        GameObject gameObject = Object.Instantiate(Resources.Load("Stage/Scene/SecretScene/S" + mv), MonoSingleton<SceneManager>.Instance.transform.Find("Scene").Find("Stage")) as GameObject;
        gameObject.GetComponent<Scene>();
        return gameObject;
    }
}
