/*
 * Shows the sound-on texture on the target while AudioListener volume is above zero, and sound-off
 * otherwise.
 */
using UnityEngine;

public class SoundTextureChanger : MonoBehaviour
{
    public Texture _soundOFF;
    public Texture _soundON;
    public GUITexture _target;

    void Start()
    {
        ChangeTexture();
    }
    public void ChangeTexture()
    {
        _target.texture = AudioListener.volume > 0 ? _soundON : _soundOFF;
    }
}
