/*
 * Builds one AudioSource per assigned clip in Awake and plays them by integer code through
 * playMusic, which checks StaticVariables.soundsEnabled before playing anything. Every source is a
 * separate component added to this GameObject, so the AudioScript must run Awake once before any
 * other script calls playMusic, playButtonClickSound or stopWalkingSound. Otherwise the source
 * fields are still null.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour{
	public AudioClip ElementGetClip;
	public AudioClip breathingClip;
	public AudioClip bgMusic;
	public AudioClip CatSoundClip;
	public AudioClip WoodCollisionClip;
	public AudioClip kickGroundClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip trotClip;
	public AudioClip walkClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;
	AudioSource ElementGetSource;
	AudioSource breathingSource;
	AudioSource bgMusicAudioSource;
	AudioSource CatSoundSource;
	AudioSource WoodCollisionSource;
	AudioSource kickGroundSource;
	AudioSource lookAroundSource;
	AudioSource eatingSource;
	AudioSource buttonClickSource;
	AudioSource trotClipSource;
	AudioSource walkSource;
	AudioSource runSource;
	AudioSource crashSource;
	AudioSource singleWheenSource ;
	void Start () {
	}
	/// <summary>
	/// Adds a new AudioSource component on each call, so calling it again stacks extra sources
	/// instead of reusing one.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol){
		AudioSource AS = gameObject.AddComponent<AudioSource> ();
		AS.clip = clip;
		AS.loop = loop;
		AS.playOnAwake = playAwake;
		AS.volume = vol;
		return AS;
	}
	void Awake(){
		// Background music is the only looping source. Volumes range from 0.1 for footsteps and
		// breathing to 1 for one-shot effects.
		bgMusicAudioSource = getAudioSource (bgMusic, true, true, 0.5f);
		CatSoundSource = getAudioSource (CatSoundClip, false, false, 1);
		WoodCollisionSource = getAudioSource (WoodCollisionClip, false, false, 1);
		kickGroundSource = getAudioSource (kickGroundClip, false, false, 0.3f);
		lookAroundSource = getAudioSource (lookAroundClip, false, false, 1);
		eatingSource = getAudioSource (eatingClip, false, false, 0.5f);
		trotClipSource = getAudioSource (trotClip, false, false, 0.1f);
		walkSource = getAudioSource (walkClip, false, false, 0.1f);
		crashSource = getAudioSource (crashClip, false, false, 1);
		runSource = getAudioSource (runClip, false, false, 0.1f);
		singleWheenSource = getAudioSource (singleWheenClip, false, false, 0.5f);
		ElementGetSource = getAudioSource (ElementGetClip, false, false, 1);
		breathingSource = getAudioSource (breathingClip, false, false, 0.1f);
		buttonClickSource = getAudioSource (buttonClick, false, false, 1);
	}
	/// <summary>
	/// Codes 0, 1, 5, 6, 7, 9, 11 and 12 are ignored while their clip is already playing. Codes 2,
	/// 3, 4 and 8 restart their clip from the start. -1 starts the music. Any other code, such as
	/// 10, does nothing.
	/// </summary>
	public void playMusic(int animation){
		if (StaticVariables.soundsEnabled) {
			if (animation == 0 && !CatSoundSource.isPlaying) {
				CatSoundSource.Play ();
			} else if (animation == 1 && !WoodCollisionSource.isPlaying) {
				WoodCollisionSource.Play ();
			} else if (animation == 3) {
				kickGroundSource.Play ();
			} else if (animation == 4) {
				lookAroundSource.Play ();
			} else if (animation == 2) {
				eatingSource.Play ();
			} else if (animation == -1) {
				bgMusicAudioSource.Play ();
			} else if (animation == 5) {
				if (!trotClipSource.isPlaying) {
					trotClipSource.Play ();
				}
			} else if (animation == 6) {
				if(!walkSource.isPlaying){
					walkSource.Play ();
				}
			} else if (animation == 7) {
				if(!runSource.isPlaying){
					runSource.Play ();
				}
			} else if (animation == 8) {
				singleWheenSource.Play ();
			} else if (animation == 9 && !crashSource.isPlaying) {
				crashSource.Play ();
			} else if (animation == 11 && !ElementGetSource.isPlaying) {
				ElementGetSource.Play ();
			} else if (animation == 12 && !breathingSource.isPlaying) {
				breathingSource.Play ();
			}
		} else {
			// Code -2 stops the music only when sounds are disabled. With sounds on, -2 matches no
			// branch.
			if(animation == -2)
				bgMusicAudioSource.Stop ();
		}
	}
	
	public void playButtonClickSound(){
		if (StaticVariables.soundsEnabled) {
			buttonClickSource.Play ();
		}
	}

	/// <summary>
	/// Stops all three footstep sources (codes 5, 6 and 7) whether or not sounds are enabled.
	/// </summary>
	public void stopWalkingSound(){
		trotClipSource.Stop ();
		walkSource.Stop ();
		runSource.Stop ();
	}
}
