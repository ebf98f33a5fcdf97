/*
 * Holds the game volume and an on/off switch, and round-trips both through an AudioVO string.
 * AudioListener.volume is kept at the stored volume while open and at 0 while closed.
 */
using UnityEngine;
using UnityEngine.Events;

public class AudioManager : MonoSingleton<AudioManager> {
    private float m_volume;
    private bool m_open;
	public class AudioManagerEvent : UnityEvent { }
	public AudioManagerEvent onVolumeChange { get; set; } = new AudioManagerEvent();
	public float volume {
		get {
			return m_volume;
		}
		set {
            // While closed, the new volume is only stored; it is applied when open is next set
            // true.
            m_volume = value;
            if (open) {
                AudioListener.volume = value;
            }
			onVolumeChange.Invoke();
		}
	}
	public bool open {
		get {
			return m_open;
		}
		set {
			m_open = value;
            if (open) {
                AudioListener.volume = volume;
            } else {
                AudioListener.volume = 0;
            }
			onVolumeChange.Invoke();
        }
	}
	public string code {
		get {
			return AudioVO.Parse(new AudioVO {
				volume = volume,
				isOpen = open
			});
		} set {
			// Writing the backing fields skips the property setters, so loading a code does not
			// fire onVolumeChange.
			AudioVO _vo = AudioVO.Parse(value);
            m_volume = _vo.volume;
            m_open = _vo.isOpen;
            if (open) {
                AudioListener.volume = _vo.volume;
                return;
            }
            AudioListener.volume = 0;
        }
	}
}
