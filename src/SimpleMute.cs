/*
 * Mutes or unmutes this object's AudioSource whenever AudioManager raises OnMute, and unsubscribes
 * when the object is destroyed.
 */
using UnityEngine;

public class SimpleMute : MonoBehaviour {
    public AudioSource audiosource;
	void Awake () {
        audiosource = GetComponent<AudioSource>();
        AudioManager.Instance.OnMute += this.OnMute;
	}
 
    void OnDestroy()
    {
        AudioManager.Instance.OnMute -= OnMute;
    }

    private void OnMute(bool ismute)
    {
        audiosource.mute = ismute;
    }
}
