/*
 * Pause, sound and music flags saved with the game data.
 */
using UnityEngine;
using System;

[Serializable]
public class UIData {
	[SerializeField]
	public bool pause, soundFlag, musicFlag;

	public UIData(){
		pause = false;
		soundFlag = musicFlag = true;
	}

	/// <summary>
	/// pause is not assigned here, so it keeps the default false.
	/// </summary>
	public UIData(bool sound, bool music){
		soundFlag = sound;
		musicFlag = music;
	}
}
