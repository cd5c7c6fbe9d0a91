/*
 * Keeps one AudioSource per sound table id, each on its own child object created from the table's
 * clip on first play or preload, and plays, stops, mutes and fades them by id. Ids loaded as
 * EndSound live in endSoundList, the rest in soundList with their load-time type, and every lookup
 * checks soundList first. Playing an id again reuses and restarts its source, so one id never
 * overlaps itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : kSingletonPersistent<SoundManager> {
	
	public class SoundData {
		public AudioSource audioSource;
		/// <summary>
		/// Set once when the source is created; SetSoundMute and SetBGMMute filter on it, not on
		/// the type later passed to PlayEx.
		/// </summary>
		public PlayType type = PlayType.Sound;
	}

	public enum PlayType {
		Sound = 1,
		EndSound = 2,
		BGM = 3,
	}

	/// <summary>
	/// Source of the last voice line; PlayVoice skips while it is still playing.
	/// </summary>
	AudioSource voiceAudioSource;

	// <key:soundId, SoundData>
	private Dictionary<UInt32, SoundData> soundList = new Dictionary<UInt32, SoundData>();

	// 씬이 바뀌어도 종료되어야하는 사운드
	// <key:soundId, audioSource>
	private Dictionary<UInt32, AudioSource> endSoundList = new Dictionary<UInt32, AudioSource>();

	public SoundManager() {
		
	}

	/// <summary>
	/// Stops any fade coroutines still running on this object.
	/// </summary>
	private void OnDestroy() {
		StopAllCoroutines();
	}

	private AudioSource GetAudioSource(UInt32 key) {
		if (soundList.ContainsKey(key)) {
			return soundList[key].audioSource;
		} else if (endSoundList.ContainsKey(key)) {
			return endSoundList[key];
		}
		return null;
	}
	
	/// <summary>
	/// Returns false before creating any object when the table, its row or the clip is missing.
	/// </summary>
	private bool LoadSound(PlayType _type, UInt32 _soundId) {
		if (!kSingletonPersistent<TableManager>.HasInstance()) {
			Debug.LogError("");
			return false;
		}
		
		Table.delta_T_Sound.Data data = kSingletonPersistent<TableManager>.Instance.sound.GetData(_soundId);
		if (null == data) {
			return false;
		}
			
		AudioClip clip = ResourcesManager.Load(data.PrefabName) as AudioClip;
		if (!clip) {
			return false;
		}
		
		GameObject obj = new GameObject(_type.ToString() + " :" + _soundId);
		if (null == obj) {
			return false;
		}
		
		obj.transform.SetParent(this.transform);
		
		AudioSource source = obj.AddComponent<AudioSource>();
		if (null == source) {
			return false;
		}

		source.clip = clip;

		// EndSound sources stay out of soundList, so RemoveAll and SetBGMMute leave them alone.
		if (_type == PlayType.EndSound) {
			endSoundList[_soundId] = source;
		} else {
			SoundData soundData = new SoundData();
			if (soundData == null) {
				return false;
			}
			soundData.type = _type;
			soundData.audioSource = source;
			soundList[_soundId] = soundData;
		}
		
		return true;
	}
	
	private bool CheckLoadSound(PlayType _type, UInt32 _soundId) {
		if (_type == PlayType.EndSound) {
			if (!endSoundList.ContainsKey(_soundId)) {
				if (!LoadSound(_type, _soundId)) {
					return false;
				}
			}
		} else {
			if (!soundList.ContainsKey(_soundId)) {
				if (!LoadSound(_type, _soundId)) {
					return false;
				}
			}
		}

		return true;
	}
	
	private AudioSource PlayEx(PlayType _type, UInt32 _soundId, bool _loop, float volume, float pitch) {
		// Ids below 1 are never loaded or played; the caller gets null.
		if(_soundId < 1) {
			return null;
		}

		if (!CheckLoadSound(_type, _soundId)) {
			return null;
		}

		AudioSource source = GetAudioSource(_soundId);

		source.loop = _loop;
		source.volume = volume;
		source.pitch = pitch;

		// Mute follows the type passed here, so an id loaded as Sound but played as BGM takes the
		// BGM setting.
		if(_type == PlayType.Sound || _type == PlayType.EndSound ) {
			source.mute = Global.accountPrefs.IsSoundMute;
		} else {
			source.mute = Global.accountPrefs.IsBGMMute;
		}
		
		source.Play();
		return source;
	}
	
	private bool Stop(UInt32 _soundId, bool destroy = false) {
		AudioSource source = GetAudioSource(_soundId);
		if (null != source) {
			source.Stop();
		} else {
			return false;
		}
		
		// Without destroy the source and its entry stay for the next play.
		if (destroy) {
			Remove(_soundId);
		}
		return true;
	}
	
	private void Remove(UInt32 _soundId) {
		if (_soundId < 1) {
			return;
		}
		
		// game object가 파괴되면서 audioSource도 같이 파괴됨
		AudioSource source = GetAudioSource(_soundId);
		if (null != source) {	
			UnityHelper.DestroyObject(source.gameObject);
		}
	
		// An id present in both maps loses only its soundList entry, matching the source
		// GetAudioSource returned.
		if (soundList.ContainsKey(_soundId)) {
			soundList.Remove(_soundId);
		} else if(endSoundList.ContainsKey(_soundId)) {
			endSoundList.Remove(_soundId);
		}
	}
	
	public bool IsPlaying(UInt32 _soundId) {
		AudioSource source = GetAudioSource(_soundId);
		if (null != source) {
			return source.isPlaying;
		}
		return false;
	}
	
	public AudioSource PlaySound(UInt32 _soundId, bool _loop = false, PlayType _type = PlayType.Sound, float _volume = 1f, float _pitch = 1f) {
		return PlayEx(_type, _soundId, _loop, _volume, _pitch );
	}
	
	public void PlayVoice(params int[] soundIds) {
		if (soundIds.Length == 0) {
			return;
		}

		if (voiceAudioSource != null && voiceAudioSource.isPlaying) {
			return;
		}
		
		// Range with int bounds excludes the upper one, so any index from 0 to Length-1 can be
		// picked.
		int randomSoundId = soundIds[UnityEngine.Random.Range(0, soundIds.Length)];
		// A failed play stores null, so the next call is not blocked.
		voiceAudioSource = PlaySound((uint)randomSoundId);
	}

	public void PlayBGM(UInt32 _soundId, float _volume = 1f, float _pitch = 1f) {
		PlayEx(PlayType.BGM, _soundId, true, _volume, _pitch);
	}
	
	public void StopSound(UInt32 _soundId = 0, bool destroy = false) {
		Stop(_soundId, destroy);
	}
	
	public void StopBGM(UInt32 _soundId = 0, bool destroy = false) {
		Stop(_soundId, destroy );
	}
	
	public bool PreLoadSound(PlayType _type, UInt32 _soundId) {
		return CheckLoadSound(_type, _soundId );
	}
	
	/// <summary>
	/// Only soundList is emptied; EndSound sources and their endSoundList entries remain.
	/// </summary>
	public void RemoveAll() {
		foreach (KeyValuePair<UInt32, SoundData> item in soundList) {
			if (item.Value == null) {
				continue;
			}

			AudioSource source = item.Value.audioSource;
			if (null != source) {
				UnityHelper.DestroyObject(source.gameObject);
			}
		}
		soundList.Clear();
	}

	/// <summary>
	/// Affects Sound-type entries in soundList and every EndSound source; BGM sources keep their
	/// state.
	/// </summary>
	public void SetSoundMute(bool _mute) {
		foreach (KeyValuePair<UInt32, SoundData> item in soundList) {
			if(item.Value == null) {
				continue;
			}

			if (item.Value.type != PlayType.Sound) {
				continue;
			}
			
			AudioSource source = item.Value.audioSource;
			if (null != source) {
				source.mute = _mute;
			}
		}

		foreach (KeyValuePair<UInt32, AudioSource> item in endSoundList) {
			AudioSource audio = item.Value;
			if (null != audio) {
				audio.mute = _mute;
			}
		}
	}

	public void SetBGMMute(bool _mute) {
		foreach (KeyValuePair<UInt32, SoundData> item in soundList) {
			if (item.Value == null) {
				continue;
			}

			if (item.Value.type != PlayType.BGM) {
				continue;
			}
			
			AudioSource source = item.Value.audioSource;
			if (null != source) {
				source.mute = _mute;
			}
		}
	}

	public void SetSoundPitch(UInt32 _soundId, float _pitch) {
		AudioSource source = GetAudioSource(_soundId);
		if (null != source) {
			source.pitch = _pitch;
		}
	}

	public void VolumeFadeOut(UInt32 _soundId, float durationTime) {
		AudioSource audioSource = GetAudioSource(_soundId);
		if (null != audioSource) {
			StartCoroutine(cVolumeFadeOut(audioSource, durationTime));
		}
	}

	/// <summary>
	/// t reaches 1 after durationTime seconds whatever the starting volume: a start volume of 0.5
	/// over 2 s fades out in 2 s. The source keeps playing at volume 0.
	/// </summary>
	private IEnumerator cVolumeFadeOut(AudioSource audioSource, float durationTime) {
		// With durationTime 0 the speed is infinite, so the first nonzero deltaTime sets the
		// volume to 0 and ends the loop.
		if (audioSource) {
			float t = 0;
			float startVolume = audioSource.volume;
			float speed = 1f / durationTime;
			while (t <= 1f) {
				t += Time.deltaTime * speed;
				audioSource.volume = Mathf.Lerp(startVolume, 0f, t);
				yield return null;
			}
		}
	}
	
	public void VolumeFadeInAndOut(PlayType _type, UInt32 _outSoundId, UInt32 _inSoundId, float durationTime) {
		AudioSource outAudioSource = GetAudioSource(_outSoundId);
		if (null == outAudioSource) {
			Debug.LogError("outAudioSource NULL Reference!!");
			return;
		}

		// Any type other than Sound starts the incoming id as looping BGM; a Sound keeps the
		// outgoing source's loop flag. Both start at volume 0.
		if(_type == PlayType.Sound) {
			PlaySound(_inSoundId, outAudioSource.loop, PlayType.Sound, 0f);
		} else {
			PlayBGM(_inSoundId, 0);
		}
		
		AudioSource inAudioSource = GetAudioSource(_inSoundId);
		// inAudioSource is null when the play above was refused, and then no fade runs and the
		// outgoing sound keeps playing.
		if (null != outAudioSource && null != inAudioSource) {
			StartCoroutine(cVolumeFadeInAndOut(outAudioSource, inAudioSource, durationTime));
		}
	}

	private IEnumerator cVolumeFadeInAndOut(AudioSource outAudioSource, AudioSource inAudioSource, float durationTime) {
		float addTime = 0;
		float outStartVolume = outAudioSource.volume;
		float inStartVolume = inAudioSource.volume;

		// Both volumes move linearly with elapsed time: with durationTime 2 and an outgoing volume
		// of 0.8, after 1 s the outgoing is at 0.4 and the incoming at 0.5, rising from the 0 it
		// was started at.
		while (addTime < durationTime) {
			addTime += Time.deltaTime;
			outAudioSource.volume = Mathf.Lerp(outStartVolume, 0, addTime / durationTime);
			inAudioSource.volume = Mathf.Lerp(inStartVolume, 1, addTime / durationTime);
			yield return null;
		}
		
		// The incoming ends at full volume whatever was requested, and the outgoing is stopped,
		// not removed.
		outAudioSource.Stop();
		inAudioSource.volume = 1;
	}
}
