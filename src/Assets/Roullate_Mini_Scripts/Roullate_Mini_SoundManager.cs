/*
 * Plays background music and effects through four audio sources, each clip chosen by an index into
 * an array. Starting a clip on a source replaces the one it held, so a new effect cuts off the
 * previous one on that source. StopSFX stops the three effect sources at once. MuteUnmuteAudio
 * mutes all four, music included.
 */
using UnityEngine;

public class Roullate_Mini_SoundManager : MonoBehaviour
{
    public static Roullate_Mini_SoundManager Inst;

    [SerializeField] public AudioClip[] BG;
    [SerializeField] AudioClip[] SFX;
    [SerializeField] AudioClip[] SFX_NO;

    [SerializeField] public AudioSource BGAudio;
    [SerializeField] public AudioSource SFXAudio;
    [SerializeField] public AudioSource SFXAdio_spin;
    [SerializeField] public AudioSource SFXAudio_NO;


    bool isStopBg = false;

    private void Awake()
    {
        // Only the first instance becomes Inst; any later ones stay alive but cannot be reached
        // through it.
        if (Inst == null)
            Inst = this;
    }


    public void PlayBG(int clipID)
    {
        BGAudio.clip = BG[clipID];
        BGAudio.Play();
    }

    internal void StopBG()
    {
        BGAudio.Stop();
    }

    internal void StopSFX()
    {
        SFXAudio.Stop();
        SFXAdio_spin.Stop();
        SFXAudio_NO.Stop();
    }

    internal void PlaySFX(int clipID)
    {
        SFXAudio.clip = SFX[clipID];
        SFXAudio.Play();
    }

    internal void PlaySFX_NO(int clipID)
    {
        SFXAudio_NO.clip = SFX_NO[clipID];
        SFXAudio_NO.Play();
    }

    internal void PlaySFX_SPIN(int clipID)
    {
        // Takes its clip from SFX, not SFX_NO, but plays it on the separate spin source so it can
        // overlap PlaySFX.
        SFXAdio_spin.clip = SFX[clipID];
        SFXAdio_spin.Play();
    }





    internal void MuteUnmuteAudio(bool mute)
    {
        BGAudio.mute = mute;
        SFXAudio.mute = mute;
        SFXAudio_NO.mute = mute;
        SFXAdio_spin.mute = mute;
    }
}
