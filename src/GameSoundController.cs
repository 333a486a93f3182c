/*
 * Plays the game's sound effects and a background track through AudioSources that it adds to its
 * own GameObject at startup. Awake builds the sources and subscribes handlers to named Messenger
 * events, so other code triggers sounds by broadcasting those names. Each handler returns early
 * when GameData.isSound is off. Update keeps the background source playing random hjClips clips
 * during gameplay.
 */
using UnityEngine;

public class GameSoundController : MonoBehaviour 
{

	public AudioSource dieAudio;
    public AudioClip button;
	private AudioSource commonAudio;
	public AudioClip dryFireClip;
	private AudioSource dryFireAudio;
	public AudioClip[] dieClips;
	public AudioClip[] Shoot;
    public AudioClip clipin;
    public AudioClip clipout;
	public AudioClip drinkMedkit;
	public AudioClip moneyTake;
	public AudioClip switchShot;

	public AudioClip ak47ShootClip;
	public AudioClip ak47ClipinClip;
	public AudioClip ak37ClipoutClip;

	public AudioClip awpShoot;
	public AudioClip awpClipin;
	public AudioClip awpClipout;
	public AudioClip awpBoltpullback;
	public AudioClip awpBoltpullforward;
	public AudioClip[] knifeShoot;

	public AudioSource hjAudio;
	public AudioClip[] hjClips;
	private float buttonVolume=1;
	private float dryFireVolume=1;
	/// <summary>
	/// Each source has loop and playOnAwake off, so it plays only when code calls Play.
	/// </summary>
	void Awake ()
	{

        // hjAudio gets no clip here; Update assigns one before its first Play.
        hjAudio = this.gameObject.AddComponent("AudioSource") as AudioSource;
        hjAudio.loop = false;
        hjAudio.playOnAwake = false;
        hjAudio.volume = buttonVolume;
        hjAudio.rolloffMode = AudioRolloffMode.Linear;

        commonAudio = this.gameObject.AddComponent("AudioSource") as AudioSource;
        commonAudio.loop = false;
        commonAudio.playOnAwake = false;
        commonAudio.clip = button;
        commonAudio.volume = buttonVolume;
        commonAudio.rolloffMode = AudioRolloffMode.Linear;

		dieAudio = this.gameObject.AddComponent("AudioSource") as AudioSource;
		dieAudio.loop = false;
		dieAudio.playOnAwake = false;
		dieAudio.clip = button;
		dieAudio.volume = buttonVolume;
		dieAudio.rolloffMode = AudioRolloffMode.Linear;

        // Event names are plain strings, so a broadcaster must use exactly these spellings.
        Messenger.AddListener("buttonClick", buttonClick);

        dryFireAudio = this.gameObject.AddComponent("AudioSource") as AudioSource;
        dryFireAudio.loop = false;
        dryFireAudio.playOnAwake = false;
        dryFireAudio.clip = dryFireClip;
        dryFireAudio.volume = dryFireVolume;
        dryFireAudio.rolloffMode = AudioRolloffMode.Linear;
        Messenger.AddListener("dryFire", dryFire);

		Messenger.AddListener("DrinkMedkitSound", DrinkMedkitSound);
		Messenger.AddListener("MoneyTakeSound", MoneyTakeSound);
		Messenger.AddListener("SwitchShotSound", SwitchShotSound);
		Messenger.AddListener("PlayGDie", PlayGDie);
	}
	
	// Update is called once per frame
	void Update ()
    {
                // Since loop is off, a new random clip is picked each time the last one ends, e.g.
                // with three clips each is chosen with chance 1/3, repeats included. Outside
                // GAMEPLAY the source is left as it is.
                if (GameData.gameState == GameState.GAMEPLAY)
                {
                    if (GameData.isSound)
                    {
                        if (!hjAudio.isPlaying)
                        {
                            hjAudio.clip = hjClips[Random.Range(0, hjClips.Length)];
                            hjAudio.Play();
                        }
                    }
                    else
                    {
                        if (hjAudio.isPlaying)
                            hjAudio.Stop();
                    }
                }
        
	}

    public void buttonClick()
    {
        if (!GameData.isSound)
            return;

        // The button, medkit, money and switch-shot handlers share commonAudio, so setting a new
        // clip and calling Play cuts off whichever of them was sounding.
        commonAudio.clip = button;
        commonAudio.Play();
    }

	public void DrinkMedkitSound()
	{
		if (!GameData.isSound)
			return;
		
		commonAudio.clip = drinkMedkit;
		commonAudio.Play();
	}

	public void MoneyTakeSound()
	{
		if (!GameData.isSound)
			return;
		
		commonAudio.clip = moneyTake;
		commonAudio.Play();
	}

	public void SwitchShotSound()
	{
		if (!GameData.isSound)
			return;
		
		commonAudio.clip = switchShot;
		commonAudio.Play();
	}

	public void dryFire()
	{
		if (!GameData.isSound)
			return;
		
		// A dry fire that is still sounding is not restarted, so rapid calls don't retrigger it.
		if (!dryFireAudio.isPlaying)
			dryFireAudio.Play();
	}
	
	public void PlayGDie()
	{
		if (!GameData.isSound)
			return;
		
		// A die sound that is already playing blocks a new one instead of being interrupted.
		if (dieAudio.isPlaying)
			return;
		
		// As with hjClips, the index runs 0 to Length-1 and dieClips must not be empty.
		dieAudio.clip = dieClips[Random.Range(0, dieClips.Length)];
		dieAudio.Play();
	}
}
