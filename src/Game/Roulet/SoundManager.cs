/*
 * Holds the roulette scene's audio sources behind a static Instance that Awake sets, so the last
 * one to wake replaces any earlier one. Each play method first reads the MusicPlay preference, and
 * a value of 1 skips the sound; the default 0 lets it play.
 */
using UnityEngine;

namespace RoulletGreen
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;
        public AudioSource CoinSound;
        public AudioSource BallSound;
        public AudioSource Wheelsound;
        public AudioSource TakeRoullet;
        public AudioSource WInRoullet;
        public AudioSource LossSound;
        public AudioSource clock;
        public AudioSource CoinSelect;
        public AudioSource tiktik;

        private void Awake()
        {
            Instance = this;
        }

        public void CoinSoundPlay()
        {
            // The preference is read at every call, so a change affects the next sound at once.
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            CoinSound.Play();
        }
        public void BallSoundPlay()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            // The wheel loop is stopped so the ball sound plays alone.
            Wheelsound.Stop();
            BallSound.Play();
        }
        public void WheelSoundPlay()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            Wheelsound.Play();
        }
        public void TakeRoulletSoundPlay()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            TakeRoullet.Play();
        }
        public void WinSoundRoullet()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            WInRoullet.Play();
        }
        public void clockSoundPlay()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            clock.Play();
        }
        public void FunTargetLossSound()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            // A loss also stops the wheel sound before its own sound plays.
            Wheelsound.Stop();
            LossSound.Play();
        }
        public void CoinSelectPlay()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            CoinSelect.Play();
        }
        public void takeSound()
        {
            if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
            {
                return;
            }
            tiktik.Play();
        }
    }
}
