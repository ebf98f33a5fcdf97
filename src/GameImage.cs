/*
 * Base UI image component that turns Unity pointer callbacks (click, down, up, enter and exit)
 * into UnityEvents carrying itself, so listeners know which image fired. It keeps an enabled flag
 * shown through an overlay image. It can also swap the Image's material for a gray shader material
 * that is created on first use. EquipImage and PetImage inherit this behavior.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class GameImage : MonoBehaviour,
                            IPointerClickHandler,
                            IPointerExitHandler,
                            IPointerDownHandler,
                            IPointerUpHandler,
                            IPointerEnterHandler
{

    public AudioSource audioSource;
    public Image image;
    public Image enableImage;

    private bool m_enable;

    /// <summary>
    /// The overlay is shown when the value is false and hidden when it is true. The flag is stored
    /// even when no overlay is assigned.
    /// </summary>
    public bool enable {
        get { return m_enable; }
        set {
            m_enable = value;
            if (enableImage == null)
            {
                return;
            }
            enableImage.gameObject.SetActive(!value);
        }
    }

    public string id;


    public GameImageEvent onMouseClick { get; set; } = new GameImageEvent();
    public GameImageEvent onMouseDown { get; set; } = new GameImageEvent();
    public GameImageEvent onMouseUp { get; set; } = new GameImageEvent();
    public GameImageEvent onMouseExit { get; set; } = new GameImageEvent();
    public GameImageEvent onMouseEnter { get; set; } = new GameImageEvent();

    /// <summary>
    /// Virtual so subclasses can extend it; an override must call base.Awake to keep the Image
    /// fallback.
    /// </summary>
    protected virtual void Awake()
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        }
    }

    public class GameImageEvent : UnityEngine.Events.UnityEvent<GameImage>
    {
        public GameImageEvent()
        {

        }
    }

    #region gray
    private Material grayMat;
    /// <summary>
    /// Creates the material lazily and caches it per component. If the shader is not found it
    /// returns null, which leaves the Image on its default material.
    /// </summary>
    private Material GetGrayMat()
    {
        if (grayMat == null)
        {
            var shader = Shader.Find("Custom/UI-Gray");
            if (shader == null)
            {
                Debug.Log("null");
                return null;
            }
            var m = new Material(shader);
            grayMat = m;
        }
        return grayMat;

    }

    public void SetGray()
    {
        image.material = GetGrayMat();
        image.SetMaterialDirty();
    }

    public void Recovery()
    {
        image.material = null;
    }
    #endregion

    /// <summary>
    /// Listeners run before the click sound plays.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        onMouseClick.Invoke(this);
        if (audioSource != null)
        {
            audioSource.Play();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        onMouseExit.Invoke(this);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        onMouseEnter.Invoke(this);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onMouseUp.Invoke(this);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        onMouseDown.Invoke(this);
    }
}
