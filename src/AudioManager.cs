/*
 * Holds the background and effects sources. MusicChange and SoundChange mute each source to match
 * GameData's flags, and every Play_ method fires its clip once on the effects source, so muting
 * effects silences all four. _instance is set only in Awake, so callers need that to have run
 * first.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager _instance;
	public AudioSource Background_AudioSource;
	public AudioSource Effect_AudioSource;
	public AudioClip CoinClip;
	public AudioClip AwayBonusClip;
	public AudioClip NewHighScoreClip;
	public AudioClip PowerupClip;

	void Awake ()
	{
		_instance = this;
	}

	public void MusicChange ()
	{
		Background_AudioSource.mute = !GameData.isMusic;
	}

	public void SoundChange ()
	{
		Effect_AudioSource.mute = !GameData.isSound;
	}

	public void Play_CoinClip ()
	{
		Effect_AudioSource.PlayOneShot (CoinClip);
	}

	public void Play_AwayBonus ()
	{
		Effect_AudioSource.PlayOneShot (AwayBonusClip);
	}

	public void Play_Effect_NewHighScore ()
	{
		Effect_AudioSource.PlayOneShot (NewHighScoreClip);
	}

	public void Play_2hPowerup ()
	{
		Effect_AudioSource.PlayOneShot (PowerupClip);
	}
}
