/*
 * Plays one sound table id through SoundManager when the chosen trigger fires, either from this
 * object's UI input messages or on enable and disable.
 */
using UnityEngine;
using System;

public class UIButtonSoundPlay : MonoBehaviour {
	public enum Trigger {
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnCustom,
		OnPress,
		OnRelease,
		OnEnable,
		OnDisable,
	}

	public int soundTableId;

	public SoundManager.PlayType playType = SoundManager.PlayType.Sound;
	public bool loop;
	public Trigger trigger;

	[Range(0, 1.0f)]
	public float volume = 1.0f;

	[Range(-3, 3)]
	public float pitch = 1.0f;
	
	bool mIsOver = false;
	
	/// <summary>
	/// False when this component is disabled or its UIButton is disabled; an object without a
	/// UIButton may always play.
	/// </summary>
	bool canPlay {
		get {
			if (enabled == false) {
				return false;
			}

			UIButton button = GetComponent<UIButton>();
			return button == null || button.isEnabled;
		}
	}

	void Start() {
		if (playType == SoundManager.PlayType.EndSound) {
			SoundManager.Instance.PreLoadSound(playType, (UInt32)soundTableId);
		}
	}
	
	void OnEnable() {
		// Unlike the input triggers, this plays even when canPlay is false.
		if(trigger == Trigger.OnEnable) {
			PlayButtonSound(playType);
		}
	}
	
	void PlayButtonSound(SoundManager.PlayType _type) {
		SoundManager.Instance.PlaySound((UInt32)soundTableId, loop, _type, volume, pitch);
	}
	
	void OnDisable() {
		// Plays as EndSound whatever playType says, and only while the manager still exists.
		if (trigger == Trigger.OnDisable && SoundManager.HasInstance()) {
			PlayButtonSound(SoundManager.PlayType.EndSound);
		}
	}

	void OnHover(bool isOver) {
		if (trigger == Trigger.OnMouseOver) {
			// mIsOver, shared with OnPress, drops a repeated event with the same value, so one
			// hover plays once.
			if (mIsOver == isOver) {
				return;
			}
			mIsOver = isOver;
		}

		if (canPlay) {
			if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)) {
				PlayButtonSound(playType);
			}
		}
	}
	
	void OnPress(bool isPressed) {
		if (trigger == Trigger.OnPress) {
			if (mIsOver == isPressed) {
				return;
			}
			mIsOver = isPressed;
		}

		if (canPlay) {
			if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) {
				PlayButtonSound(playType);
			}
		}
	}
	
	void OnClick() {
		if(canPlay && trigger == Trigger.OnClick) {
			PlayButtonSound(playType);
		}
	}

	void OnSelect (bool isSelected) {
		// A deselect always passes on as a hover end; a select counts as hover only under the
		// controller scheme.
		if (canPlay && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)) {
			OnHover(isSelected);
		}
	}

	public void Play() {
		PlayButtonSound(playType);
	}
}
