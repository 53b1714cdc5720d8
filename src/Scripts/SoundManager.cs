/*
 * Holds the game's AudioSources as a persistent singleton and exposes one call per sound effect.
 * Most play methods first read the MusicPlay preference and return when it is 1, so 1 means sound
 * off and the unset default 0 lets sounds play. Stop methods stop their source before that check,
 * so a sound started while enabled can still be stopped after sound is turned off. MainManu stops
 * most sources on returning to the menu.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource CoinSound;
    public AudioSource NoMoreBet;
    public AudioSource BallSound;
    public AudioSource Wheelsound;
    public AudioSource Wheel2Sound;
    public AudioSource TakeRoullet;
    public AudioSource QuitRoullet;
    public AudioSource LoseRoullet;
    public AudioSource WInRoullet;
    public AudioSource timeFT;
    public AudioSource CoinFT;
    public AudioSource BetFT;
    public AudioSource clock;
    public AudioSource WinSound;
    public AudioSource Button;
    /// <summary>
    /// Clips that WinSoundPlay chooses from by index.
    /// </summary>
    public AudioClip[] SoundCounts;
    public AudioSource Spin2winBG;
    public AudioSource Spin2winWhell;
    public AudioSource Spin2winStop;
    public AudioSource ColorBG;
    public AudioSource Welcome;
    public AudioSource Ball2Sound;
    public AudioSource LossFTSound;
    public AudioSource CoinSelect;
    public AudioSource win;
    public AudioSource tiktik;
    public AudioSource WheelFTSound;
    /// <summary>
    /// A duplicate arriving with a later scene destroys itself so only the first instance persists.
    /// </summary>
    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// QuitRoullet, WinSound, Spin2winWhell, Spin2winStop and Welcome are not stopped here.
    /// </summary>
    public void MainManu()
    {
        CoinSound.Stop();
        NoMoreBet.Stop();
        BallSound.Stop();
        Wheelsound.Stop();
        Wheel2Sound.Stop();
        TakeRoullet.Stop();
        LoseRoullet.Stop();
        WInRoullet.Stop();
        clock.Stop();
        timeFT.Stop();
        CoinFT.Stop();
        BetFT.Stop();
        Button.Stop();
        Spin2winBG.Stop();
        ColorBG.Stop();
        Ball2Sound.Stop();
        LossFTSound.Stop();
        CoinSelect.Stop();
        win.Stop();
        tiktik.Stop();
        WheelFTSound.Stop();
    }
    public void CoinSoundPlay()
    {
      
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        CoinSound.Play();
    }
    public void NoMoreBetSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        NoMoreBet.Play();
    }
    public void BallSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        // The ball sound takes over from the wheel loop, so the wheel is stopped first; when sound
        // is off the wheel is left as it is.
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
    public void Wheel2SoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        // Same hand-off: Wheel2Sound takes over from Wheelsound.
        Wheelsound.Stop();
        Wheel2Sound.Play();
    }
    public void Wheel2SoundStop()
    {
        Wheel2Sound.Stop();
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
    }
    public void TakeRoulletSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        TakeRoullet.Play();
    }
    public void QuitRoulletSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        QuitRoullet.Play();
    }
    public void LoseRoulletSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        LoseRoullet.Play();
    }
    public void WInRoulletSoundPlay()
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
    public void clockSoundStop()
    {
        clock.Stop();
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
    }
    public void timeFTSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        timeFT.Play();
    }
    public void timeFTSoundStop()
    {
        timeFT.Stop();
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
    }
    public void CoinFTSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        CoinFT.Play();
    }
    public void BetFTSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        BetFT.Play();
    }
    public void WinSoundPlay(int Index)
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        // Index must lie within SoundCounts, for example 0 to 4 for five clips; the chosen clip
        // replaces whatever WinSound held before.
        WinSound.clip = SoundCounts[Index];
        WinSound.Play();
    }
    public void WelcomePlay()
    {
        PlayerPrefs.GetInt("MusicPlay", 0);
    }
    public void ButtonPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        Button.Play();
    }
    public void Spin2winWheelSound()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        // Plays the Spin2winBG source, not Spin2winWhell.
        Spin2winBG.Play();
    }
   public void colorBGSound()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        ColorBG.Play();
    }
    public void FunTargetWinSound()
    {
        // WheelFTSound is stopped whether or not sound is enabled, then the win result plays on
        // Ball2Sound.
        WheelFTSound.Stop();
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        Ball2Sound.Play();
    }
    public void FunTargetLossSound()
    {
        // Same as the win case, with LossFTSound as the result sound.
        WheelFTSound.Stop();
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        LossFTSound.Play();
    }
    public void CoinSelectSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        CoinSelect.Play();
    }
    /// <summary>
    /// Unlike WinSoundPlay, this plays the single win source rather than an indexed clip.
    /// </summary>
    public void winSoundPlay()
    {
        
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        win.Play();
    }
    public void takeSound()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        tiktik.Play();
    }
    /// <summary>
    /// Started here and stopped by FunTargetWinSound, FunTargetLossSound or MainManu.
    /// </summary>
    public void WheelFTSoundPlay()
    {
        if (PlayerPrefs.GetInt("MusicPlay", 0) == 1)
        {
            return;
        }
        WheelFTSound.Play();
    }
}
