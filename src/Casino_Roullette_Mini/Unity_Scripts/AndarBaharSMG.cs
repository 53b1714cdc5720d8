/*
 * Exposes six inspector-assigned audio sources and a static Instance field; Awake and every sound
 * method have empty bodies, so calling them does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndarBaharSMG : MonoBehaviour
{
    public static AndarBaharSMG Instance;

    public AudioSource CoinSound, BackGoundScound, Slot, Chip, Chip2, clock;

    private void Awake()
    {
    }

    public void CoinSoundPlay()
    {
    }

    public void BackGoundSound()
    {
    }

    public void ClockSound()
    {
    }

    public void WheelSoundPlay()
    {
    }

    public void Wheel2SoundPlay()
    {
    }

    public void Wheel2SoundStop()
    {
    }
}
