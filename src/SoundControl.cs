/*
 * Keeps every sound effect and music track as its own AudioSource on this object and plays them on
 * request. Awake loads each clip from Resources through AddAudio. Each play method then copies the
 * current sound or music setting from CSDL into the volume before Play, so a changed setting
 * applies on the next playback. Only the fire-shot sound and the two music tracks loop, which is
 * why they have stop methods.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour
{
	//declare all sounds
	private AudioSource s_buttonClick;
	private AudioSource s_shoot4;
	private AudioSource s_shoot1;
	private AudioSource s_shoot3;
	private AudioSource s_shoot2;
	private AudioSource s_skillice;
	private AudioSource s_levelcomplete;
	private AudioSource s_explosion;
	private AudioSource s_humanDie;
	private AudioSource s_itemCollect;
	private AudioSource s_itemGunCollect;
	private AudioSource s_itemGiveAddCollect;
	private AudioSource s_dievoice;

	//declare all music
	private AudioSource m_music_gameplay;
	private AudioSource m_music_menu;

	// Use this for initialization
	void Awake ()
	{

		//nạp nhạc vô đây



		//sound effect
		s_buttonClick = AddAudio ("Sounds/01click", false);
		s_shoot4 = AddAudio ("Sounds/02-shoot4", false);
		s_shoot1 = AddAudio ("Sounds/03-shoot1", false);
		s_shoot3 = AddAudio ("Sounds/06_shootlaze", false);
		s_shoot2 = AddAudio ("Sounds/07_shootfire", true);
		s_skillice = AddAudio ("Sounds/04-skill-ice", false);
		s_levelcomplete = AddAudio ("Sounds/05_levelcomplete", false);
		s_explosion = AddAudio ("Sounds/08-explosion", false);
		s_humanDie = AddAudio ("Sounds/09HumanDie", false);
		s_itemCollect = AddAudio ("Sounds/10_CollectItem", false);
		s_itemGunCollect = AddAudio ("Sounds/11_itemGunCollect", false);
		s_itemGiveAddCollect = AddAudio ("Sounds/12_itemArmor", false);
		s_dievoice = AddAudio ("Sounds/14-dievoice", false);

		//music
		m_music_gameplay = AddAudio ("Sounds/music_loop_gameplay", true);
		m_music_menu = AddAudio ("Sounds/music_game_menu", true);

	}

	AudioSource AddAudio (string pathsound, bool loop)
	{
		AudioClip newClip = (AudioClip)Resources.Load (pathsound);

		// A separate source per clip lets different sounds overlap; playOnAwake is off so adding
		// the component plays nothing.
		AudioSource audioNew = this.gameObject.AddComponent<AudioSource> ();
		audioNew.clip = newClip;
		audioNew.loop = loop;

		audioNew.playOnAwake = false;
		return audioNew;
	}
		

	//sound effect

	public void sbuttonClick ()
	{
		s_buttonClick.volume = CSDL.getIPlayPref (CSDL.sound);
		s_buttonClick.Play ();
	}

	public void sshoot4 ()
	{
		s_shoot4.volume = CSDL.getIPlayPref (CSDL.sound);
		s_shoot4.Play ();
	}
		

	public void sshoot2 ()
	{
		s_shoot2.volume = CSDL.getIPlayPref (CSDL.sound);
		s_shoot2.Play ();
	}

	/// <summary>
	/// Needed because this clip loops; PlayerControl calls it whenever firing stops.
	/// </summary>
	public void stop_sshoot2 ()
	{
		s_shoot2.Stop ();
	}

	public void sshoot1 ()
	{
		s_shoot1.volume = CSDL.getIPlayPref (CSDL.sound);
		s_shoot1.Play ();
	}

	public void sshoot3 ()
	{
		s_shoot3.volume = CSDL.getIPlayPref (CSDL.sound);
		s_shoot3.Play ();
	}

	public void sSkillIce ()
	{
		s_skillice.volume = CSDL.getIPlayPref (CSDL.sound);
		s_skillice.Play ();
	}

	public void sLevelComplete ()
	{
		s_levelcomplete.volume = CSDL.getIPlayPref (CSDL.sound);
		s_levelcomplete.Play ();
	}


	public void sExplosion ()
	{
		s_explosion.volume = CSDL.getIPlayPref (CSDL.sound);
		s_explosion.Play ();
	}


	public void sHumanDie ()
	{
		// Restarts the clip at a random pitch between 0.5 and 1.9, so repeated deaths do not sound
		// identical.
		if (s_humanDie.isPlaying) {
			s_humanDie.Stop ();
		}

		s_humanDie.pitch = Random.Range (0.5f, 1.9f);
		s_humanDie.volume = CSDL.getIPlayPref (CSDL.sound);
		s_humanDie.Play ();
	}

	public void sItemCollect()
	{
		// A pickup during a still-playing clip restarts it from the beginning.
		if (s_itemCollect.isPlaying) {
			s_itemCollect.Stop ();
		}

		s_itemCollect.volume = CSDL.getIPlayPref (CSDL.sound);
		s_itemCollect.Play ();
	}

	public void sItemGunCollect()
	{
		if (s_itemGunCollect.isPlaying) {
			s_itemGunCollect.Stop ();
		}

		s_itemGunCollect.volume = CSDL.getIPlayPref (CSDL.sound);
		s_itemGunCollect.Play ();
	}

	public void sItemGiveAddCollect()
	{
		if (s_itemGiveAddCollect.isPlaying) {
			s_itemGiveAddCollect.Stop ();
		}

		s_itemGiveAddCollect.volume = CSDL.getIPlayPref (CSDL.sound);
		s_itemGiveAddCollect.Play ();
	}

	public void sDieVoice()
	{
		s_dievoice.volume = CSDL.getIPlayPref (CSDL.sound);
		s_dievoice.Play ();
	}

	//music

	public void mGamePlay ()
	{		
		// Music plays at half the stored music setting, so a setting of 1 gives volume 0.5.
		m_music_gameplay.volume = CSDL.getIPlayPref (CSDL.music) * 0.5f;
		m_music_gameplay.Play ();
	}

	public void mStopGamePlay ()
	{		
		m_music_gameplay.Stop ();
	}

	public void mGameMenu ()
	{
		
		m_music_menu.volume = CSDL.getIPlayPref (CSDL.music) * 0.5f;
		m_music_menu.Play ();
	}

	public void mStopGameMenu ()
	{
		
		m_music_menu.Stop ();
	}
		
}
