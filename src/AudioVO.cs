/**音乐数据*/
public class AudioVO {


    public bool isOpen;
    public float volume;

    /// <summary>
    /// Both Parse overloads round-trip isOpen and volume through UnityEngine.JsonUtility, one
    /// writing JSON and one reading it back.
    /// </summary>
    public static string Parse(AudioVO vo) {
        return UnityEngine.JsonUtility.ToJson(vo);

    }

    public static AudioVO Parse(string code) {
        return UnityEngine.JsonUtility.FromJson<AudioVO>(code);
    }

}
