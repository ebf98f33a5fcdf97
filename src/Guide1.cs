/// <summary>
/// Each frame it shows step2 while the hero panel's property plane is active and step1 otherwise;
/// whenever the player level changes it hides itself, sets IsComplete and raises onComplete.
/// </summary>
public class Guide1 : BaseGuide
{
    public UnityEngine.GameObject step1;
    public UnityEngine.GameObject step2;

    private void Start()
    {
        Singleton<PlayerManager>.Instance.onLevelChange.AddListener(() =>
        {
            gameObject.SetActive(false);
            IsComplete = true;
            onComplete.Invoke();
        });
    }

    private void Update()
    {
        if (MonoSingleton<UIManager>.Instance.heroPanel.propertyPlane.gameObject.activeSelf)
        {
            step1.gameObject.SetActive(false);
            step2.gameObject.SetActive(true);
        }
        else
        {
            step1.gameObject.SetActive(true);
            step2.gameObject.SetActive(false);
        }
    }
}
