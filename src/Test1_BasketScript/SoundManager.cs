/*
 * Pool of AudioSources added to the main camera in Start. PlaySound plays a clip on the first idle
 * channel, found by FindChannel's linear scan, and drops the sound when every channel is busy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

		public static int ID_Volver = 1;
		public static int ID_Click;
		public int channelCount;
	
		IList<AudioSource> _channels;

		public GameObject camerGo;
		public AudioClip[] clips;
	
		void Start ()
		{
		_channels = new List<AudioSource> ();
		camerGo = Camera.main.gameObject;
				for (int i = 0; i < channelCount; i++) {
						_channels.Add (camerGo.AddComponent<AudioSource> ());
				}
		}
	

		public void PlaySound (int id, float volumen)
		{
				int channelID = FindChannel ();

				//No free channel
				if (channelID == -1) {
						return;
				}

				_channels [channelID].clip = clips [id];
				_channels [channelID].Play ();
				_channels [channelID].volume = volumen;
		}


		/// <summary>
		/// Returns -1 when all channelCount channels are playing.
		/// </summary>
		public int FindChannel ()
		{
				for (int i = 0; i < channelCount; i++) {
						if (!_channels [i].isPlaying) {
								return i;
						}
				}
				
				//No free channel
				return -1;
		}
}
