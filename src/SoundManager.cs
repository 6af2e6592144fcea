using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	public int maxSoundPlaying = 4;

	List<AudioSource> explosionsPlaying = new List<AudioSource>();
	List<AudioSource> machineGunSoundsPlaying = new List<AudioSource>();
	List<AudioSource> monsterNomSoundsPlaying = new List<AudioSource>();
	List<AudioSource> monsterWhimperSoundsPlaying = new List<AudioSource>();
	List<AudioSource> pistolSoundsPlaying = new List<AudioSource>();
	List<AudioSource> screamSoundsPlaying = new List<AudioSource>();
	List<AudioSource> squishSoundsPlaying = new List<AudioSource>();

	/// <summary>
	/// Caps each sound category to maxSoundPlaying simultaneous voices by stopping the oldest one.
	/// </summary>
	public void PlaySound(AudioSource sound) {

	//Finds which list sound belongs in
		List<AudioSource> soundList = null;

		if(sound.clip.name.Equals("Explosion")) {
			soundList = explosionsPlaying;
		}
		else if(sound.clip.name.Equals("MachineGunShort")) {
			soundList = machineGunSoundsPlaying;
		}
		else if(sound.clip.name.Equals("MonsterNom1") || sound.clip.name.Equals("MonsterNom2")) {
			soundList = monsterNomSoundsPlaying;
		}
		else if(sound.clip.name.Equals("MonsterWhimper1")) {
			soundList = monsterWhimperSoundsPlaying;
		}
		else if(sound.clip.name.Equals("PistolShot")) {
			soundList = pistolSoundsPlaying;
		}
		else if(sound.clip.name.Equals("Scream1") || sound.clip.name.Equals("Scream2") || sound.clip.name.Equals("Scream3")) {
			soundList = screamSoundsPlaying;
		}
		else if(sound.clip.name.Equals("SquishSound")) {
			soundList = squishSoundsPlaying;
		}
		//Check to see if any of the sounds have finished playing, clear those
		for(int i = 0; i < soundList.Count; ) {
			if(soundList[i].isPlaying){
				i++;
			}
			else {
				// Sources that have finished are removed without advancing i, so the next entry is
				// checked next.
				soundList.RemoveAt(i);
			}
		}
		//then play selected sound; added to the list of sounds in soundList
		sound.Play();
		// The same source can be listed twice if it is replayed, and Play restarts it from the
		// beginning.
		soundList.Add(sound);


		//Stops and removes the oldest sound if we're at the limit for that sound type 
		if(soundList.Count > maxSoundPlaying) {
			// Because this happens after the add, at most one over the limit is trimmed per call.
			soundList[0].Stop();
			soundList.RemoveAt(0);
		}
	}
}
