using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FeedbackTests : SceneTest
{
	[Fact]
	public void AnEmoteIsHeardAndShownThenHiddenAndTheOtherSideAnswers()
	{
		PlayerSounds sounds = Make<PlayerSounds>();
		// The four faces get Animators and start hidden, so any face that shows was switched on by
		// the script.
		foreach (GameObject face in new[] { sounds.JoyFaceGO, sounds.AngryFaceGO_Me, sounds.LoughingFaceGO, sounds.CryingFaceGO_Me })
		{
			face.AddComponent<Animator>();
			face.SetActive(false);
		}
		sounds.gameObject.SetActive(true);
		sounds.PlayJoy();
		Assert.Equal(sounds.Joy, sounds.audio_s.Played.Single());
		Assert.True(sounds.JoyFaceGO.activeSelf);
		// After 1.3 seconds the joy face is gone and the other side's angry reply is up, its clip
		// set on audio_ME rather than played on audio_s.
		Engine.Run(1.3f);
		Assert.False(sounds.JoyFaceGO.activeSelf);
		Assert.True(sounds.AngryFaceGO_Me.activeSelf);
		Assert.Equal(sounds.Angry, sounds.audio_ME.clip);
		Engine.Run(1.3f);
		Assert.False(sounds.AngryFaceGO_Me.activeSelf);

		sounds.PlayCrying_Me();
		Engine.Run(1.3f);
		Assert.True(sounds.LoughingFaceGO.activeSelf);
		Assert.Equal(sounds.Loughing, sounds.audio_s.Played.Last());

		// With TutorialBool set, the face is expected to stay hidden.
		sounds.TutorialBool = true;
		sounds.PlayJoy();
		Assert.False(sounds.JoyFaceGO.activeSelf);
	}

	[Fact]
	public void TheSearchShowsRandomCardFacesUntilTheOpponentIsFound()
	{
		RandomShowPlayerCards reveal = Make<RandomShowPlayerCards>();
		reveal.gameObject.AddComponent<Animator>();
		reveal.gameObject.SetActive(true);
		Assert.Equal(24, reveal.AllCardGO.Count);
		reveal.Z_ShowPlayer();
		Assert.EndsWith("_Card", reveal.CardImg.sprite.name);
		reveal.Z_ShowCard();
		Assert.Equal(reveal.BackCardSprite, reveal.CardImg.sprite);
		Sprite opponent = new Sprite("Eli_Card");
		// Once the opponent's sprite is known, the next cycle ends on it and the card's Animator
		// is switched off.
		reveal.Z_ShowYourOpponend(opponent);
		reveal.Z_ShowPlayer();
		reveal.Z_ShowCard();
		Assert.Equal(opponent, reveal.CardImg.sprite);
		Assert.False(reveal.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void BothPlayersNamesAreCalledOutOneAfterTheOther()
	{
		MultiplayerSounds voices = Make<MultiplayerSounds>();
		AudioSource audio = voices.gameObject.AddComponent<AudioSource>();
		voices.gameObject.SetActive(true);
		voices.StartSound("Dana", "Eli");
		Assert.Equal(new[] { "Dana" }, audio.Played.Select(c => c.name));
		// The second name is expected exactly one frame after the first.
		Engine.Step();
		Assert.Equal(new[] { "Dana", "Eli" }, audio.Played.Select(c => c.name));
	}

	[Fact]
	public void SingleSoundsAndStateSoundsPlayTheirClips()
	{
		PlaySingleSound single = Make<PlaySingleSound>();
		AudioSource audio = single.gameObject.AddComponent<AudioSource>();
		single.PlaySound();
		single.PlaySoundVolume(0.5f);
		single.PlayLoopSoujnd();
		Assert.Equal(3, audio.Played.Count(c => c == single.PlaySoundClip));
		Assert.Equal(single.PlaySoundClip, audio.clip);

		GameObject player = new GameObject("Player");
		AudioSource voice = player.AddComponent<AudioSource>();
		Animator animator = player.AddComponent<Animator>();
		PlayerStateBehavior state = new PlayerStateBehavior { SoundFile = new AudioClip("Kick", 1f) };
		animator.Behaviours.Add(state);
		// The test expects playing a state to reach the added state behaviour, which plays its
		// SoundFile on the AudioSource of the animator's object.
		animator.Play("Shoot");
		Assert.Equal(state.SoundFile, voice.Played.Single());
	}
}
