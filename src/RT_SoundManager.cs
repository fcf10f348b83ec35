/*
 * Holds the game's sound clips. Awake publishes the latest instance in a static field, and
 * PlayAudioClip plays a clip once through this object's AudioSource.
 */
using UnityEngine;

public class RT_SoundManager : MonoBehaviour
{
	public static RT_SoundManager _rT_SoundManager=null;
	
	public AudioClip _ButtonClick;
	public AudioClip _CollectNow;
	public AudioClip _AddAmount;
	public AudioClip _Spin;
	public AudioClip _Clear;
	public AudioClip _RoulettRotation;
	public AudioClip _CoinSelected;
	public AudioClip _CoinPlaced;
	public AudioClip _CoinMissed;
	public AudioClip _NotEnoughAmount;
	public AudioClip _AvgWin;
	public AudioClip _BigWin;
	public AudioClip _Loss;
	
	void Awake()
	{
		_rT_SoundManager=this;
	}
	
	public void PlayAudioClip(AudioClip clip)
	{
		audio.PlayOneShot(clip);
	}
}
